// The start: registers the game's scenes, loads the first one and reads typed commands.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Scenes.Boot();
        Console.WriteLine("Game started; type help for the commands.");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!Player.Run(line, Console.Out)) break;
        }
        return 0;
    }
}
