// "Cocina Scene": the cocina mini-game.
using UnityEngine;
using static Build;

public static class CocinaScene
{
    public static void Build()
    {
        Camera();
        EventSystem();
    }
}
