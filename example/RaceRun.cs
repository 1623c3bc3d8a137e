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
		string hands = options.Count > 3 ? options[3] : "keys";
		RaceScene.PickHands(hands);
		RaceScene race = RaceScene.Load(track, ship, mode);
		Console.WriteLine("== race: track {0}, ship {1}, mode {2}, {3} on {4}", track, ship, mode, hands, Application.platform);
		Console.WriteLine("active ships: {0}; rivals {1}", string.Join(", ", race.ships.Where(s => s.activeSelf).Select(s => s.name)), race.opponents.activeSelf ? "racing" : "hidden");
		Console.WriteLine("player speed {0}, boost {1}, turn {2}; rivals {3} to {4}, boost {5}", ControlsOfShip.normalSpeed, ControlsOfShip.maxSpeed, ControlsOfShip.turnSpeed,
			OpponentBehaviourWithColliderWaypoints.minSpeed, OpponentBehaviourWithColliderWaypoints.maxSpeed, OpponentBehaviourWithColliderWaypoints.maxBoost);
		int second = -1;
		float finishedAt = -1;
		string position = "";
		// In a time trial the player turns back through a gate once on lap 2, to see the warning.
		bool turnBack = mode == 2, wrongWaySeen = false;
		float wallAt = -1, targetAt = -1, energyBeforeHit = 0;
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
			// R at 12 s fires, at 14 s the launcher is still locked, at 18 s it fires again.
			bool fire = hands == "keys" && !ControlsOfShip.raceEnded && new[] { 12f, 14f, 18f }.Any(t => Time.time >= t && Time.time < t + 0.05f);
			if(fire != Input.GetKey("r")) Console.WriteLine("-- t={0:0.00} R {1}", Time.time, fire ? "pressed" : "released");
			Input.SetKey("r", fire);
			// At 18 s a target stands 8 units ahead for the rockets, gone before the ship gets there.
			if(hands == "keys" && Time.time >= 18 && targetAt < 0) {
				targetAt = Time.time;
				race.wall.position = race.player.transform.position + race.player.transform.forward * 8;
			}
			if(targetAt > 0 && Time.time > targetAt + 0.06f && race.wall.position.y > 0 && wallAt < 0) {
				race.wall.position = new Vector3(-100, -50, -100);
				Console.WriteLine("-- t={0:0.0} target ahead removed: rockets {1} left, explosions {2}", Time.time, Probe.Alive("Rocket").Count, Probe.Made("Explosion"));
			}
			if(race.gui.lap == 2 && wallAt < 0 && race.gui.guiTextCrono.text.StartsWith("00'03")) {
				wallAt = Time.time;
				energyBeforeHit = ControlsOfShip.Energy;
				race.wall.position = race.player.transform.position + race.player.transform.forward * 2;
			}
			if(wallAt > 0 && Time.time > wallAt + 0.1f && race.wall.position.y > 0) {
				race.wall.position = new Vector3(-100, -50, -100);
				Console.WriteLine("-- t={0:0.0} a wall in the way: energy {1:0.00} -> {2:0.00}, GUI camera shakes {3}, hit sound plays {4}",
					Time.time, energyBeforeHit, ControlsOfShip.Energy, race.guiCamera.animation.plays, race.player.audio.plays);
			}
			if(hands == "tilt" && race.gui.lap == 3 && !ControlsOfShip.raceEnded) {
				race.player.SendMessage("OnDeath");
				Console.WriteLine("-- t={0:0.0} OnDeath: controls {1}, explosion {2}, race ended {3}", Time.time,
					ControlsOfShip.onControls ? "on" : "off", race.explosionFinish.activeSelf ? "shown" : "hidden", ControlsOfShip.raceEnded);
			}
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
		if(hands == "touch") Console.WriteLine("-- buttons pressed: {0}", string.Join(", ", race.presses.Select(p => p.Key + " " + p.Value)));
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
		Console.WriteLine("      energy {0:0.00} bar {1}{2} boost {3}{4} field {5} fov {6:0.0} pitch {7:0.00} flare {8:0.00} tilt {9:0.0} rockets {10}/{11} explosions {12}",
			race.gui.EnergyMeter.sliderValue, race.controls.barColor.direction > 0 ? "lit" : "dim", ControlsOfShip.boostDeactivated ? " locked" : "",
			race.controls.onBoost ? "ON" : "off", race.boostLabel.activeSelf ? " [BOOST READY]" : "", race.energyField.renderer.enabled ? "on" : "off",
			Camera.main.fieldOfView, race.player.audio.pitch, race.flare.localScale.x, Mathf.DeltaAngle(0, race.model.localEulerAngles.z),
			Probe.Alive("Rocket").Count, Probe.Made("Rocket"), Probe.Made("Explosion"));
		string[] held = { ControlsOfShip.leftPressed ? "left" : "", ControlsOfShip.rightPressed ? "right" : "", ControlsOfShip.leftBrakePressed ? "left brake" : "",
			ControlsOfShip.rightBrakePressed ? "right brake" : "", ControlsOfShip.boostPressed ? "boost" : "" };
		if(RaceScene.hands == "touch") Console.WriteLine("      buttons held: {0}", string.Join(", ", held.Where(h => h != "")));
		if(RaceScene.hands == "tilt") Console.WriteLine("      tilt x {0:0.00}, turn {1:0.00}", Input.acceleration.x, ControlsOfShip.turn);
	}
}
