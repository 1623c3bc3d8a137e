/*
 * Checks single race rules by loading or starting a RaceScene and moving the player through gates
 * with Races.CrossStartGate or SwitchWaypoint messages. Each test then asserts on the GUI text,
 * the static race state in ControlsOfShip, CalculateOfPositionsWithColliders and GameStats, and
 * the saved PlayerPrefs. Races.Started runs past the countdown, and mode 2 is the time trial.
 */
using UnityEngine;
using Xunit;

public class RaceRuleTests {
	/// <summary>
	/// xUnit makes a new instance for every test, so this reset and wipe of saved prefs runs before
	/// each one.
	/// </summary>
	public RaceRuleTests() { Host.Reset(); PlayerPrefs.DeleteAll(); RaceScene.PickHands("keys"); }

	[Fact]
	public void TheFourthCrossingFinishesWithTheFastestLapKept() {
		RaceScene race = Races.Started(3, 0, 0);
		Races.CrossStartGate(race);
		Assert.Equal("Lap 1/3", race.gui.guiTextLap.text);
		// The first crossing starts lap 1, and each later crossing ends a lap, so the fourth ends
		// the race with laps of 10, 8 and 9 seconds.
		foreach(float lapTime in new[] { 10f, 8f, 9f }) {
			Host.Run(lapTime);
			Races.CrossStartGate(race);
		}
		Assert.True(ControlsOfShip.raceEnded);
		Assert.True(ControlsOfShip.Autopilot);
		Assert.Equal("Lap 3/3", race.gui.guiTextLap.text);
		Assert.StartsWith("00'08''", race.gui.guiFastLap.text);
		Assert.StartsWith("Lap 1: 00'10''", race.gui.finishGuiTextLap1.text);
		Assert.StartsWith("Lap 2: 00'08''", race.gui.finishGuiTextLap2.text);
		// The total is 10+8+9=27 plus the short gate runs, so only the whole seconds are checked.
		Assert.StartsWith("Total Time: 00'27''", race.gui.timeTrialGuiTextTotalTime.text);
		// Each lap also takes in the 0.05 second runs of CrossStartGate, so the saved 8 second lap
		// is allowed a small margin.
		Assert.InRange(PlayerPrefs.GetFloat("BestLapTrack3"), 8, 8.2f);
	}

	[Fact]
	public void RankingFollowsEachCarsOwnProgress() {
		RaceScene race = RaceScene.Load(4, 1, 0);
		Host.Frame();
		// The player is at gate 5 and the rivals are at 7, 2 and 4, so only rivals[0] is ahead,
		// giving second place.
		race.player.SendMessage("SwitchWaypoint", 5);
		race.rivals[0].SwitchWaypoint(7);
		race.rivals[1].SwitchWaypoint(2);
		race.rivals[2].SwitchWaypoint(4);
		race.ranking.CalculatePosition();
		Assert.Equal(2, CalculateOfPositionsWithColliders.positioning);
		// The leader stands still while the player closes in but stays behind it.
		race.player.SendMessage("SwitchWaypoint", 6);
		race.ranking.CalculatePosition();
		Assert.Equal(2, CalculateOfPositionsWithColliders.positioning);
		race.player.SendMessage("SwitchWaypoint", 7);
		race.player.SendMessage("SwitchWaypoint", 8);
		race.ranking.CalculatePosition();
		// At gate 8 the player is past the leader's 7 and moves up to first.
		Assert.Equal(1, CalculateOfPositionsWithColliders.positioning);
	}

	[Fact]
	public void BackThroughAGateShowsWrongWayAndNoLapCounts() {
		RaceScene race = Races.Started(1, 0, 0);
		Races.CrossStartGate(race);
		race.player.SendMessage("SwitchWaypoint", 3);
		race.player.SendMessage("SwitchWaypoint", 4);
		// Going from gate 4 back to 3 is the reverse of the order just passed.
		race.player.SendMessage("SwitchWaypoint", 3);
		Host.Frame();
		Assert.True(race.wrongWayLabel.activeSelf);
		// The lap stays at 1/3 because the crossing happens while the car is going the wrong way.
		Races.CrossStartGate(race);
		Assert.Equal("Lap 1/3", race.gui.guiTextLap.text);
		// Passing the same gate again is no longer the wrong way.
		race.player.SendMessage("SwitchWaypoint", 3);
		Host.Frame();
		Assert.False(race.wrongWayLabel.activeSelf);
		Races.CrossStartGate(race);
		Assert.Equal("Lap 2/3", race.gui.guiTextLap.text);
	}

	[Fact]
	public void FirstPlaceEarnsAThousandCreditsAndSavesThem() {
		RaceScene race = RaceScene.Load(1, 0, 0);
		Host.Frame();
		// At speed 5 the rivals fall behind the driven player, and the 120 second cap ends the
		// loop if the race never finishes.
		foreach(OpponentBehaviourWithColliderWaypoints rival in race.rivals) rival.speed = 5;
		while(!ControlsOfShip.raceEnded && Time.time < 120) {
			race.Drive();
			Host.Frame();
		}
		Assert.Equal("You arrived 1st!! Congratulation!", race.gui.finishGuiPositioning.text);
		Assert.Equal("Credits earned: 1000", race.gui.creditsEarned.text);
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void TimeTrialHidesRivalsAndSavesNoScoreNorUnlock() {
		// The preset score shows that a time trial leaves it unchanged.
		PlayerPrefs.SetInt("TotalScore", 700);
		RaceScene race = Races.Started(2, 0, 2);
		Assert.False(race.opponents.activeSelf);
		// Four crossings three seconds apart make three laps of about 3 seconds, for a total of
		// 00'09''.
		for(int i = 0; i < 4; i++) {
			Races.CrossStartGate(race);
			Host.Run(3);
		}
		Assert.True(ControlsOfShip.raceEnded);
		Assert.Equal("", race.gui.guiActualPos.text);
		Assert.Equal("", race.gui.finishGuiPositioning.text);
		Assert.StartsWith("Total Time: 00'09''", race.gui.timeTrialGuiTextTotalTime.text);
		Assert.Equal(700, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("Track2IsActive"));
		Assert.True(PlayerPrefs.GetFloat("TotalTimeTrack2") > 9);
		Assert.Equal(2, GameStats.nextRaceTrack);
	}

	[Fact]
	public void EffectsFollowTimeAndTheFpsCounterShowsWhenOn() {
		// showFPS is static, so the finally block resets it for the tests that follow.
		GameStats.showFPS = true;
		try {
			RaceScene race = RaceScene.Load(1, 0, 0);
			Host.Run(2);
			Assert.Equal(-0.5f, race.energyField.renderer.material.mainTextureOffset.y, 2);
			Assert.Equal(0.5f, race.scenery.renderer.material.mainTextureOffset.x, 2);
			Assert.True(Vector3.Distance(new Vector3(40, 30, 10), race.scenery.localEulerAngles) < 0.1f);
			Assert.Equal(new Vector3(0, 0.15f, 0.15f), race.shadow.localPosition);
			Assert.True(race.player.GetComponent<FPS>().enabled);
			Assert.Equal("60.00", race.player.guiText.text);
		} finally {
			GameStats.showFPS = false;
		}
	}
}
