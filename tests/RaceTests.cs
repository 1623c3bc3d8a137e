/*
 * Drives one full race in the FullRace fixture and records what appears on the way: countdown and
 * lap texts, the rivals' grid positions and speeds, and the target gate before and after the
 * autopilot. xUnit builds the fixture once for RaceTests, so every test asserts on the same
 * recorded race without driving it again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One race of track 4 with ship 1, driven at the keys to the finish, then five seconds of
// autopilot; what each part of the race shows is taken down on the way.
public class FullRace {
	public RaceScene race;
	public List<string> countdown = new List<string>();
	public List<string> laps = new List<string>();
	public float[] rivalSpeeds;
	public Vector3[] rivalsAtGo;
	public bool rivalsMovedBeforeGo;
	/// <summary>
	/// targetwaypoint values read at the finish and after five more seconds, which show whether the
	/// car kept moving.
	/// </summary>
	public int gateAtFinish, gateAfterAutopilot;
	public float finishedAt;

	public FullRace() {
		Host.Reset();
		PlayerPrefs.DeleteAll();
		RaceScene.PickHands("keys");
		race = RaceScene.Load(4, 1, 0);
		Vector3[] grid = race.rivals.Select(r => r.transform.position).ToArray();
		// The 120 second cap stops the loop if the player never finishes.
		while(!ControlsOfShip.raceEnded && Time.time < 120) {
			race.Drive();
			Host.Frame();
			// The flag is set if any rival has left its grid position while the countdown text is
			// still not "GO!!".
			if(race.gui.guiTextCountDown.text != "GO!!" && race.rivals.Where((r, i) => r.transform.position != grid[i]).Any()) rivalsMovedBeforeGo = true;
			Note(countdown, race.gui.guiTextCountDown.text);
			Note(laps, race.gui.guiTextLap.text);
		}
		finishedAt = Time.time;
		rivalSpeeds = race.rivals.Select(r => r.speed).ToArray();
		// Read before the extra five seconds so the later reading shows how many gates the
		// autopilot passed.
		gateAtFinish = CalculateOfPositionsWithColliders.targetwaypoint;
		race.Release();
		Host.Run(5);
		gateAfterAutopilot = CalculateOfPositionsWithColliders.targetwaypoint;
	}

	/// <summary>
	/// Only changes in the text are added, so "6","6","5" is stored as "6","5", and the lists hold
	/// each shown text once in order.
	/// </summary>
	static void Note(List<string> seen, string text) { if(seen.Count == 0 || seen[seen.Count - 1] != text) seen.Add(text); }
}

public class RaceTests : IClassFixture<FullRace> {
	readonly FullRace run;
	public RaceTests(FullRace run) { this.run = run; }

	[Fact]
	public void CountdownLapsTimingAndFinishAreShownAndSaved() {
		Assert.Equal(new[] { "6", "5", "4", "3", "2", "1", "GO!!" }, run.countdown);
		Assert.Equal(new[] { "Lap 0/3", "Lap 1/3", "Lap 2/3", "Lap 3/3" }, run.laps);
		GUIdataOnScreen gui = run.race.gui;
		// Replacing the label lets the Lap 1 pattern check the third lap's line.
		Assert.Matches(@"^Lap 1: \d\d'\d\d''\d\d$", gui.finishGuiTextLap3.text.Replace("Lap 3", "Lap 1"));
		Assert.Equal("Too bad, you lose!! Better Luck next Time!!", gui.finishGuiPositioning.text);
		Assert.Equal("Credits earned: 0", gui.creditsEarned.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Track4IsActive"));
		float best = PlayerPrefs.GetFloat("BestLapTrack4");
		Assert.InRange(best, 10, 20);
		// The saved seconds are the best time mod 60, cut to a whole number, so 14.37 gives 14.
		Assert.Equal((int)(best % 60), PlayerPrefs.GetInt("LapSecTrack4"));
		Assert.Equal(gui.guiFastLap.text, string.Format("{0:00}'{1:00}''{2:00}", PlayerPrefs.GetInt("LapMinTrack4"), PlayerPrefs.GetInt("LapSecTrack4"), PlayerPrefs.GetInt("LapFractionTrack4")));
		Assert.Equal(5, GameStats.nextRaceTrack);
	}

	[Fact]
	public void RivalsWaitForGoThenLapAtTheirOwnSpeeds() {
		Assert.False(run.rivalsMovedBeforeGo);
		Assert.All(run.rivalSpeeds, s => Assert.InRange(s, 62, 66));
		// Each rival has its own speed, because no two speeds are the same.
		Assert.Equal(run.rivalSpeeds.Length, run.rivalSpeeds.Distinct().Count());
		// Faster than the player, every rival has begun its fourth lap by the finish.
		Assert.All(run.race.rivals, r => Assert.True(r.lap >= 4, r.name + " lap " + r.lap));
	}

	[Fact]
	public void AutopilotDrivesOnThroughTheGatesAfterTheFinish() {
		Assert.True(ControlsOfShip.Autopilot);
		Assert.True(run.race.player.GetComponent<MainPlayerAutoPilotBehaviour>().enabled);
		// More than two gates passed after the finish shows the autopilot kept driving.
		Assert.True(run.gateAfterAutopilot > run.gateAtFinish + 2, run.gateAtFinish + " -> " + run.gateAfterAutopilot);
	}
}
