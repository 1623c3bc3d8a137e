// The start: runs the named scenes in order in one process, as the player would reach them.
// dotnet run --project example -- race [track] [ship] [mode] [keys|touch|tilt]  menu  gui  gizmos  prototypes
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Host.Reset();
		int racedTrack = 1;
		for(int i = 0; i < args.Length; i++) {
			string scene = args[i];
			List<string> options = new List<string>();
			while(i + 1 < args.Length && !IsScene(args[i + 1])) options.Add(args[++i]);
			switch(scene) {
				case "race":
					RaceRun.Run(options);
					racedTrack = GameStats.nextRaceTrack - (GameStats.RaceModeSelected == 0 ? 1 : 0);
					break;
				case "menu": MenuRun.Run(racedTrack); break;
				case "gui": GuiRun.Run(); break;
				case "gizmos": GuiRun.Gizmos(); break;
				case "prototypes": PrototypesRun.Run(); break;
				default: Console.WriteLine("unknown scene: " + scene); return;
			}
		}
	}

	static bool IsScene(string s) { return new[] { "race", "menu", "gui", "gizmos", "prototypes" }.Contains(s); }
}
