// The host: plays Unity's part. It registers the scene builders, opens the intro and runs one
// command a line from standard input until its end or until the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register(Array.IndexOf(args, "--mobile") >= 0);
        Engine.Load("intro");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string output = Commands.Run(line);
            if (output != "") Console.WriteLine(output);
        }
        if (Engine.QuitRequested) Console.WriteLine("The game quit.");
    }
}
