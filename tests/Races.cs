using UnityEngine;
using Xunit;

// Shared steps of the race tests: a race past its countdown, and a pass of the start gate.
public static class Races {
	public static readonly Vector3 parking = new Vector3(-60, 1, 0);

	public static RaceScene Started(int track, int ship, int mode, string hands = "keys") {
		RaceScene.PickHands(hands);
		RaceScene race = RaceScene.Load(track, ship, mode);
		race.player.transform.position = parking;
		Host.Run(6);
		Assert.True(ControlsOfShip.gameStart);
		return race;
	}

	// The player's ship passes through the start gate and back to where it was.
	public static void CrossStartGate(RaceScene race) {
		Vector3 from = race.player.transform.position;
		race.player.transform.position = new Vector3(0, 1, 0);
		Host.Run(0.05f);
		race.player.transform.position = from;
		Host.Run(0.05f);
	}

	// The player's ship stands on a trigger or a box for a moment.
	public static void Visit(RaceScene race, Vector3 at, float seconds = 0.1f) {
		Vector3 from = race.player.transform.position;
		race.player.transform.position = at;
		Host.Run(seconds);
		race.player.transform.position = from;
		Host.Run(0.05f);
	}
}
