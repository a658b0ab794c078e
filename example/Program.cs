// The example host: plays Unity's part for the game. It builds the scenes, starts on the Menu, the
// first scene, with PlayerPrefs kept in the file named, if any, and runs the commands typed on
// standard input, one a line, until it ends, when the game quits.
using System;
using UnityEngine;

Commands.Start(args.Length > 0 ? args[0] : null);
string line;
while ((line = Console.ReadLine()) != null)
{
	Console.WriteLine("$ " + line);
	Commands.Run(line);
}
Host.Quit();
