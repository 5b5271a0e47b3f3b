using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The start: does the Unity player's part. It registers the scenes and prefabs, loads the title screen, then runs
// the player's commands, one a line, from standard input or from the file named as the argument.
public static class Program
{
    public static int Main(string[] args)
    {
        Game.Start();
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            Commands.Run(line);
        }
        return 0;
    }
}
