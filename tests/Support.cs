// Test support: the server stand-in, started in this process, and the way from the start to the map.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Support
{
    static GameServer server;

    /// <summary>What the server stand-in printed: the grades and progress it was sent.</summary>
    public static readonly System.Collections.Generic.List<string> ServerLog = new System.Collections.Generic.List<string>();

    /// <summary>A fresh server stand-in on localhost:3000 from its data file, answering for the given user.</summary>
    public static GameServer Server(string user)
    {
        portLock ??= Lock();
        server?.Dispose();
        ServerLog.Clear();
        for (int tries = 0; ; tries++)
        {
            server = new GameServer(Path.Combine(AppContext.BaseDirectory, "users.json"), user) { Log = ServerLog.Add };
            try { server.Start(); return server; }
            catch (System.Net.HttpListenerException) when (tries < 600) { System.Threading.Thread.Sleep(500); }
        }
    }

    static FileStream portLock;

    /// <summary>One test run at a time on this machine holds port 3000.</summary>
    static FileStream Lock()
    {
        while (true)
        {
            try { return new FileStream(Path.Combine(Path.GetTempPath(), "game-server-3000.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None); }
            catch (IOException) { System.Threading.Thread.Sleep(500); }
        }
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
