/*
 * Drives a loaded race through Host frames and checks boost, the energy it drains and refills,
 * wall hits, the turbo arrow, death and the rocket volley with its lock. The constructor runs
 * before every test, because xUnit makes a new instance for each one. It resets Host and deletes
 * PlayerPrefs, so static race state and saved values do not carry over between tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoostAndRocketTests {
	public BoostAndRocketTests() { Host.Reset(); PlayerPrefs.DeleteAll(); }

	/// <summary>
	/// This ring point is where the energy field is; the test below shows it lights up while the
	/// player stands on it.
	/// </summary>
	static Vector3 EnergyFloor { get { return RaceScene.OnRing(Mathf.PI / 2, 1); } }

	[Fact]
	public void BoostUnlocksAfterLapOneAndLiftsTheSpeedWhileEnergyDrains() {
		RaceScene race = Races.Started(1, 0, 0);
		Assert.Equal(1, ControlsOfShip.Energy);
		Input.SetKey("up", true);
		Input.SetKey("space", true);
		Host.Run(4);
		Assert.False(race.controls.onBoost);
		float normal = race.player.rigidbody.velocity.magnitude;
		// Per the test's name, two crossings of the start gate finish lap one, after which boost
		// is unlocked and its label shows.
		Races.CrossStartGate(race);
		Races.CrossStartGate(race);
		Assert.False(ControlsOfShip.boostDeactivated);
		Assert.True(race.boostLabel.activeSelf);
		Host.Run(3);
		Assert.False(race.boostLabel.activeSelf);
		Assert.True(race.controls.onBoost);
		Assert.True(race.player.rigidbody.velocity.magnitude > normal + 5, normal + " -> " + race.player.rigidbody.velocity.magnitude);
		// Three seconds of boost take energy from 1 to between 0.7 and 0.85, which is about 0.05
		// to 0.1 a second.
		Assert.InRange(ControlsOfShip.Energy, 0.7f, 0.85f);
		Assert.True(Camera.main.fieldOfView > 80);
		Assert.InRange(race.player.audio.pitch, 2.2f, 2.5f);
	}

	[Fact]
	public void BelowPointTwoBoostLocksAndOnlyAfterLapOneTheFloorUnlocksIt() {
		RaceScene race = Races.Started(1, 0, 0);
		ControlsOfShip.Energy = 0.3f;
		// Before lap one, standing on the floor at energy 0.3 leaves boost locked.
		Races.Visit(race, EnergyFloor, 0.5f);
		Assert.True(ControlsOfShip.boostDeactivated);
		Races.CrossStartGate(race);
		Races.CrossStartGate(race);
		ControlsOfShip.Energy = 0.25f;
		Races.Visit(race, race.wall.position);
		// One wall hit at 0.25 leaves about 0.17, so a hit costs about 0.08 and drops energy below
		// 0.2, which locks boost again.
		Assert.InRange(ControlsOfShip.Energy, 0.16f, 0.18f);
		Assert.True(ControlsOfShip.boostDeactivated);
		Assert.Equal(-1, race.controls.barColor.direction);
		race.player.transform.position = EnergyFloor;
		Host.Run(0.5f);
		Assert.True(race.energyField.renderer.enabled);
		Assert.False(ControlsOfShip.boostDeactivated);
		Assert.Equal(1, race.controls.barColor.direction);
		race.player.transform.position = Races.parking;
		Host.Run(0.1f);
		Assert.False(race.energyField.renderer.enabled);
	}

	[Fact]
	public void AHitShakesTheGuiAndSoundsOnlyOnceTheRaceRuns() {
		RaceScene.PickHands("keys");
		RaceScene race = RaceScene.Load(1, 0, 0);
		race.player.transform.position = Races.parking;
		// The first hit at one second comes before the race runs, so it shakes the GUI camera but
		// plays no sound; after five more seconds a second hit does both.
		Host.Run(1);
		Races.Visit(race, race.wall.position);
		Assert.Equal(1, race.guiCamera.animation.plays);
		Assert.Equal(0, race.player.audio.plays);
		Host.Run(5);
		Races.Visit(race, race.wall.position);
		Assert.Equal(2, race.guiCamera.animation.plays);
		Assert.Equal(1, race.player.audio.plays);
	}

	[Fact]
	public void TurboArrowWidensTheViewAndDeathEndsTheRace() {
		RaceScene race = Races.Started(1, 0, 0);
		// The turbo arrow sits at the ring point opposite EnergyFloor, a quarter-turn angle of
		// 1.5π against π/2.
		Races.Visit(race, RaceScene.OnRing(1.5f * Mathf.PI, 1));
		Assert.True(race.controls.onBoostArrow);
		Host.Run(0.3f);
		Assert.True(Camera.main.fieldOfView > 75);
		race.player.SendMessage("OnDeath");
		Assert.False(ControlsOfShip.onControls);
		Assert.True(ControlsOfShip.raceEnded);
		Assert.True(race.explosionFinish.activeSelf);
	}

	static GameObject[] RocketsNear(RaceScene race, float distance) {
		return Probe.Alive("Rocket").Where(r => Vector3.Distance(r.transform.position, race.player.transform.position) < distance).ToArray();
	}

	/// <summary>
	/// Holds r for exactly one frame, so only the press of a single frame is seen.
	/// </summary>
	static void TapR() {
		Input.SetKey("r", true);
		Host.Frame();
		Input.SetKey("r", false);
	}

	[Fact]
	public void RocketsFlyAheadOverTheFloorAndLastTwoSecondsWithAFiveSecondLock() {
		RaceScene race = Races.Started(1, 0, 0);
		TapR();
		// A volley is three rockets within three units of the player just after the tap.
		GameObject[] volley = RocketsNear(race, 3);
		Assert.Equal(3, volley.Length);
		Host.Run(1);
		Assert.All(volley, r => Assert.True(r.transform.position.z > race.player.transform.position.z + 50));
		Assert.All(volley, r => Assert.InRange(r.transform.position.y, 0.9f, 1.1f));
		Host.Run(1.1f);
		// Assert.False on a GameObject uses Unity's bool conversion, so it passes once the rocket
		// is destroyed, here 2.1 s after the tap.
		Assert.All(volley, r => Assert.False(r));
		TapR();
		// The second tap comes 2.1 s into the five-second lock and fires nothing; the third at 5.1
		// s fires a full volley.
		Assert.Empty(RocketsNear(race, 3));
		Host.Run(3);
		TapR();
		Assert.Equal(3, RocketsNear(race, 3).Length);
	}

	[Fact]
	public void RocketsExplodeOnABoxAndTheTurretFiresOneAFrame() {
		RaceScene race = Races.Started(1, 0, 0);
		// A box ten units ahead catches the volley within half a second.
		race.wall.position = race.player.transform.position + new Vector3(0, 0, 10);
		int turret = Probe.Made("Rocket");
		TapR();
		Host.Run(0.5f);
		Assert.Equal(3, Probe.Made("Explosion"));
		Assert.Empty(RocketsNear(race, 20));
		// The tap makes three volley rockets and one turret rocket; holding r for ten frames then
		// adds one turret rocket a frame, 4 + 10 = 14, while the volley lock still holds.
		Assert.Equal(4, Probe.Made("Rocket") - turret);
		Input.SetKey("r", true);
		Host.Run(10 / 60f);
		Assert.Equal(14, Probe.Made("Rocket") - turret);
	}
}
