// "Hacking Scene": the hacking mini-game.
using UnityEngine;
using static Build;

public static class HackingScene
{
    public static void Build()
    {
        Camera();
        EventSystem();
    }
}
