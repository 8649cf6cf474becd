// Test support: the server stand-in, started in this process, and the way from the start to the map.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Support
{
    static GameServer server;

    /// <summary>A fresh server stand-in on localhost:3000 from its data file, answering for the given user.</summary>
    public static GameServer Server(string user)
    {
        server?.Dispose();
        server = new GameServer(Path.Combine(AppContext.BaseDirectory, "users.json"), user) { Log = _ => { } };
        server.Start();
        return server;
    }

    /// <summary>Boots the game (against a fresh server for the user, when one is given) and runs it until the map shows the progress.</summary>
    public static void ToMap(string user = null)
    {
        if (user != null) Server(user);
        ApiController.dataApi = new UserActivity();
        StateProgress.actualProgression = null;
        Scenes.Boot();
        Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MainScene" && StateProgress.actualProgression != null, 10);
        Engine.Run(0.5f);
    }

    public static GameObject Find(string path) => Player.Find(path) ?? throw new ArgumentException("no object " + path);

    public static string Text(string path) => Find(path).GetComponent<TMPro.TMP_Text>().text;
}
