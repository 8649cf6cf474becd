// "Futbol Scene": the futbol mini-game.
using UnityEngine;
using static Build;

public static class FutbolScene
{
    public static void Build()
    {
        Camera();
        EventSystem();
    }
}
