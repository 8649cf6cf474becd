// "MainScene" (build index 1): the city map.
using UnityEngine;
using static Build;

public static class MainScene
{
    public static void Build()
    {
        Camera();
        EventSystem();
        Go("ScenesController").Add<ScenesController>();
        Go("City Controller").Add<CityController>();
    }
}
