// Starts the game at the main menu and reads the player's commands, one a line, until the input
// ends or the game quits. The optional argument is the file that keeps the PlayerPrefs.
using System;
using UnityEngine;

var host = new Host(Console.Out, args.Length > 0 ? args[0] : "playerprefs.txt");
string line;
while (!host.Ended && (line = Console.ReadLine()) != null) host.Run(line);
PlayerPrefs.Save();
