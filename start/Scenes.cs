// The scenes of the build, in build index order, each made in code as Unity would load it.
using UnityEngine;

public static class Scenes
{
    public const string First = "Start Scene";
    static bool registered;

    public static void Register()
    {
        if (registered) return;
        registered = true;
        LayerMask.AddLayer("Obstruction", 8);
        Engine.AddScene(First, StartScene.Build);
        Engine.AddScene("MainScene", MainScene.Build);
        Engine.AddScene("Futbol Scene", FutbolScene.Build);
        Engine.AddScene("Cocina Scene", CocinaScene.Build);
        Engine.AddScene("Hacking Scene", HackingScene.Build);
    }

    /// <summary>Forgets the last run's objects and loads the first scene.</summary>
    public static void Boot()
    {
        Register();
        Engine.Reset();
        Engine.LoadNow(First);
    }
}
