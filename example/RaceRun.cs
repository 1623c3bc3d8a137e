// Runs a race from the countdown to the finish and a few seconds of autopilot, printing once a
// second what the screen shows, then the finish screen and the PlayerPrefs written.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class RaceRun {
	public static void Run(List<string> options) {
		int track = options.Count > 0 ? int.Parse(options[0]) : 1;
		int ship = options.Count > 1 ? int.Parse(options[1]) : 0;
		int mode = options.Count > 2 ? int.Parse(options[2]) : 0;
		RaceScene race = RaceScene.Load(track, ship, mode);
		Console.WriteLine("== race: track {0}, ship {1}, mode {2}", track, ship, mode);
		Console.WriteLine("active ships: {0}; rivals {1}", string.Join(", ", race.ships.Where(s => s.activeSelf).Select(s => s.name)), race.opponents.activeSelf ? "racing" : "hidden");
		Console.WriteLine("player speed {0}, boost {1}, turn {2}; rivals {3} to {4}, boost {5}", ControlsOfShip.normalSpeed, ControlsOfShip.maxSpeed, ControlsOfShip.turnSpeed,
			OpponentBehaviourWithColliderWaypoints.minSpeed, OpponentBehaviourWithColliderWaypoints.maxSpeed, OpponentBehaviourWithColliderWaypoints.maxBoost);
		int second = -1;
		float finishedAt = -1;
		string position = "";
		// In a time trial the player turns back through a gate once on lap 2, to see the warning.
		bool turnBack = mode == 2, wrongWaySeen = false;
		while(Time.time < 240 && (finishedAt < 0 || Time.time < finishedAt + 5)) {
			if(turnBack && race.gui.lap == 2 && CalculateOfPositionsWithColliders.targetwaypoint == 11) {
				turnBack = false;
				Console.WriteLine("-- t={0:0.0} turning back to gate 9", Time.time);
			}
			bool back = !turnBack && mode == 2 && !wrongWaySeen && race.gui.lap == 2;
			if(back && race.wrongWayLabel.activeSelf) {
				wrongWaySeen = true;
				Console.WriteLine("-- t={0:0.0} WRONG WAY shown after gate 9 backwards; turning again", Time.time);
			}
			if(ControlsOfShip.raceEnded) race.Release();
			else if(back && !wrongWaySeen) race.Drive(9);
			else race.Drive();
			Host.Frame();
			if(race.gui.guiActualPos.text != position) {
				Console.WriteLine("-- t={0:0.0} position {1} -> {2}", Time.time, position, race.gui.guiActualPos.text);
				position = race.gui.guiActualPos.text;
			}
			if(ControlsOfShip.raceEnded && finishedAt < 0) {
				finishedAt = Time.time;
				Console.WriteLine("-- finish at {0:0.0} s", Time.time);
			}
			if((int)Time.time != second) {
				second = (int)Time.time;
				Print(race);
			}
		}
		Console.WriteLine("-- effects: energy field offset {0}, scenery offset {1}, scenery angles {2}, shadow at {3}, flare scale {4}, rival flare {5}, camera fov {6:0.0}, engine pitch {7:0.00}, FPS {8}",
			race.energyField.renderer.material.mainTextureOffset, race.scenery.renderer.material.mainTextureOffset, race.scenery.localEulerAngles, race.shadow.localPosition,
			race.flare.localScale, race.rivals[0].transform.Cast<Transform>().First(t => t.name == "Flare").localScale, Camera.main.fieldOfView, race.player.audio.pitch,
			race.player.GetComponent<FPS>().enabled ? race.player.guiText.text : "off");
		Console.WriteLine("-- finish screen");
		GUIdataOnScreen g = race.gui;
		foreach(UILabel l in new[] { g.guiTextLap, g.guiFastLap, g.finishGuiTextLap1, g.finishGuiTextLap2, g.finishGuiTextLap3, g.timeTrialGuiTextTotalTime, g.finishGuiPositioning, g.creditsEarned, g.totalCredits })
			Console.WriteLine("  {0}: {1}", l.name, l.text);
		Console.WriteLine("-- PlayerPrefs");
		foreach(KeyValuePair<string, object> p in PlayerPrefs.All()) Console.WriteLine("  {0} = {1}", p.Key, p.Value);
		Console.WriteLine("next track: {0}", GameStats.nextRaceTrack);
	}

	static void Print(RaceScene race) {
		GUIdataOnScreen g = race.gui;
		string rivals = race.opponents.activeSelf ? string.Join(" ", race.rivals.Select(r => string.Format("{0}:lap{1}/gate{2}/v{3:0}", r.name, r.lap, r.targetwaypoint, r.rigidbody.velocity.magnitude))) : "none";
		Console.WriteLine("t={0,3:0} {1,-5} {2} {3} pos {4} {5}| you lap{6}/gate{7} v{8:0} autopilot {9} | {10}",
			Time.time, g.guiTextCountDown.text, g.guiTextLap.text, g.guiTextCrono.text, g.guiActualPos.text,
			race.wrongWayLabel.activeSelf ? "WRONG WAY " : "", race.ranking.lap, CalculateOfPositionsWithColliders.targetwaypoint,
			race.player.rigidbody.velocity.magnitude, ControlsOfShip.Autopilot ? "on" : "off", rivals);
	}
}
