// Stand-in for the game's server: runs on localhost:3000 until it is stopped (Ctrl+C).
//   dotnet run --project stubs/Server -- <user>    (a student's name or token, or the teacher's)
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        string user = args.Length > 0 ? args[0] : "Marta";
        string data = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "users.json");
        using var server = new GameServer(data, user);
        server.Start();
        Console.WriteLine("Game server stand-in on http://localhost:3000/ for " + user + " (Ctrl+C stops it)");
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        return 0;
    }
}
