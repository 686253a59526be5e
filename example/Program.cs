// The start: opens the first scene, or the one named, then runs one typed command a line until the
// input ends or the game quits.
using System;
using UnityEngine;

Scenes.Register();
Engine.Start(args.Length > 0 ? args[0] : "Logo");
Host.FirstFrame();
string line;
while (!Engine.quitRequested && (line = Console.ReadLine()) != null) {
	try {
		Host.Run(line);
	} catch (Exception e) {
		Console.WriteLine(e.Message);
	}
}
