/*
 * Starts the game's scene (or, with "pi", the scene of scr_pi) on the engine stand-in and plays
 * the commands read from standard input until the input ends or the game quits.
 */
using System;
using System.IO;
using UnityEngine;

Console.SetOut(new StreamWriter(Console.OpenStandardOutput()));
Scenes.Install();
Engine.LoadScene(args.Length > 0 && args[0] == "pi" ? Scenes.Pi : Scenes.Game);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    Shell.Run(line);
    Console.Out.Flush();
}
Console.Out.Flush();
