// The menu as a player uses it: the best times and credits, the shop, the options, their effect
// in the next race, and Delete all data.
using System;
using System.Linq;
using UnityEngine;

public static class MenuRun {
	public static void Run(int track) {
		Console.WriteLine("== menu");
		MenuScene menu = MenuScene.Load();
		Host.Run(0.5f);
		Print(menu, track);
		Buy(menu, 1);
		Buy(menu, 2);
		Console.WriteLine("-- options: FPS checkbox on, controls popup Tilt, saved frame rate 60");
		menu.fpsCheckbox.gameObject.SendMessage("OnActivate", true);
		menu.controlsPopup.SendMessage("OnSelectionChange", "Tilt");
		PlayerPrefs.SetInt("FPS", 60);

		Console.WriteLine("-- the next race, on the phone");
		Application.platform = RuntimePlatform.Android;
		RaceScene race = RaceScene.Load(GameStats.nextRaceTrack, GameStats.shipSelected, GameStats.RaceModeSelected);
		Host.Run(1);
		Console.WriteLine("  FPS counter {0} \"{1}\", target frame rate {2}, tilt controls {3}, touch buttons {4}",
			race.player.GetComponent<FPS>().enabled ? "on" : "off", race.player.guiText.text, Application.targetFrameRate,
			race.controls.accelerometerControls && race.controls.onScreenAccelControls.activeSelf ? "on" : "off",
			race.controls.onScreenTouchControls.activeSelf ? "shown" : "hidden");

		Console.WriteLine("-- back to the menu; Delete all data");
		menu = MenuScene.Load();
		Host.Run(0.5f);
		foreach(MenuItem item in menu.ships.Concat(menu.tracks)) item.activations = 0;
		menu.scores.DeleteAllData();
		Host.Run(3);
		Print(menu, track);
	}

	static void Buy(MenuScene menu, int ship) {
		int before = PlayerPrefs.GetInt("TotalScore");
		menu.shop.BuyShip(ship);
		Console.WriteLine("-- buy ship {0}: credits {1} -> {2}, bought {3}, menu ship told to Activate {4} time(s)",
			ship, before, PlayerPrefs.GetInt("TotalScore"), PlayerPrefs.GetInt("Ship" + ship + "Buyed"), menu.ships[ship - 1].activations);
	}

	static void Print(MenuScene menu, int track) {
		Console.WriteLine("  track {0}: last best lap {1}, best lap {2}, \"{3}\", \"{4}\"", track, menu.Label("track" + track + "Time"),
			menu.Label("bestTrack" + track + "Time"), menu.Label("bestTimeTrack" + track + "InSelection"), menu.Label("totalTimeTrack" + track + "InSelection"));
		Console.WriteLine("  credits \"{0}\", \"{1}\"", menu.Label("totalCredits"), menu.Label("totalCreditsMenu"));
		Console.WriteLine("  activated ships: {0}; tracks: {1}", Names(menu.ships), Names(menu.tracks));
	}

	static string Names(MenuItem[] items) {
		string[] on = items.Where(i => i.activations > 0).Select(i => i.name).ToArray();
		return on.Length == 0 ? "none" : string.Join(" ", on);
	}
}
