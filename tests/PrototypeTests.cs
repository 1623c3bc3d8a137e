/*
 * Runs older prototype scripts, namely hover cars, a surface walker, gravity bodies, waypoint
 * opponents, backup ship controllers and small helpers, in small scenes built by PrototypesRun.
 * Private fields are read by name through Field. Boost timing is checked through BoostsAgain: a
 * boost pressed again after 2.5 s must still be running a second later.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PrototypeTests {
	public PrototypeTests() { Host.Reset(); }

	/// <summary>
	/// Looks up a field by name and casts it to T.
	/// </summary>
	static T Field<T>(object script, string name) { return (T)PrototypesRun.Field(script, name); }

	// A boost pressed again 0.5 s after the first one ended still runs 1 s later.
	static void BoostsAgain(System.Action press, System.Func<bool> boosting) {
		press();
		Host.Run(2.5f);
		Assert.False(boosting());
		press();
		Host.Run(1);
		Assert.True(boosting());
	}

	/// <summary>
	/// Holds the key for exactly one frame.
	/// </summary>
	static void Tap(string key) {
		Input.SetKey(key, true);
		Host.Frame();
		Input.SetKey(key, false);
	}

	[Fact]
	public void HoverCarThrustsTurnsAlignsAndBoosts() {
		GameObject car = PrototypesRun.HoverCar(typeof(Magnetic6));
		Input.SetKey("up", true);
		Input.SetKey("right", true);
		Host.Run(2);
		// Two seconds of thrust and right turn give a yaw of about 120° and a speed above 50, with
		// the car kept within 18° of upright.
		Assert.InRange(Mathf.DeltaAngle(0, car.transform.eulerAngles.y), 115, 125);
		Assert.True(car.rigidbody.velocity.magnitude > 50);
		Assert.True(Vector3.Angle(car.transform.up, Vector3.up) < 18);
		float cruising = car.rigidbody.velocity.magnitude;
		// A click at (130, 130) starts the boost; it raises speed by more than 30 within a second
		// and has ended 2.5 s after the click.
		GUI.click = new Vector2(130, 130);
		Host.Run(1);
		Assert.True(car.GetComponent<Magnetic6>().onBoost);
		Assert.True(car.rigidbody.velocity.magnitude > cruising + 30);
		Host.Run(1.5f);
		Assert.False(car.GetComponent<Magnetic6>().onBoost);

		car = PrototypesRun.HoverCar(typeof(magnetic7));
		Input.SetKey("up", true);
		Input.SetKey("right", true);
		Host.Run(2);
		Assert.InRange(Mathf.DeltaAngle(0, car.transform.eulerAngles.y), 115, 125);

		foreach(System.Type script in new[] { typeof(Magnetic6), typeof(magnetic7) }) {
			car = PrototypesRun.HoverCar(script);
			Host.Run(6);
			// Both scripts hover at about 2 units up. Lifted to 7, they drop by between 0.1 and 1
			// unit in a second and are still far from the floor.
			Assert.InRange(car.transform.position.y, 1.9f, 2.1f);
			car.transform.position = new Vector3(0, 7, 0);
			Host.Run(1);
			Assert.InRange(car.transform.position.y, 6, 6.9f);
			BoostsAgain(() => GUI.click = new Vector2(130, 130), () => Field<bool>(car.GetComponent(script), "onBoost"));
		}

		GameObject walker = null;
		PrototypesRun.Load(RuntimePlatform.WindowsEditor, 1, () => walker = PrototypesRun.Body("Walker", new Vector3(0, 1, 0), typeof(NewScriptOrientationSurface)));
		Input.SetKey("up", true);
		Host.Run(2);
		// The walker settles at about 0.5 height and moves more than 10 units forward in two
		// seconds.
		Assert.InRange(walker.transform.position.y, 0.45f, 0.55f);
		Assert.True(walker.transform.position.z > 10);
	}

	[Fact]
	public void FixedHoverSnapsToItsHeightInOneStep() {
		GameObject car = PrototypesRun.HoverCar(typeof(Magnetic6));
		car.transform.rotation = Quaternion.identity;
		// Two frames run first so that the hover script has a measured distance to work with.
		Host.Frame();
		Host.Frame();
		float y = car.transform.position.y, distance = Field<float>(car.GetComponent<Magnetic6>(), "distance");
		car.GetComponent<Magnetic6>().applyFixedHover();
		// One call moves the car by 2 − distance, so a distance of 1.5 lifts it by 0.5 to exactly
		// 2 from its surface.
		Assert.Equal(y + 2 - distance, car.transform.position.y, 4);
	}

	[Fact]
	public void BodiesPullEachOtherAndAContactPullsItsBodyIn() {
		GameObject planet = null, moon = null, roller = null;
		PrototypesRun.Load(RuntimePlatform.WindowsEditor, 1, () => {
			planet = PrototypesRun.Body("Planet", new Vector3(0, 5, 0), typeof(Gravity));
			planet.rigidbody.mass = 5;
			moon = PrototypesRun.Body("Moon", new Vector3(10, 5, 0));
			roller = PrototypesRun.Body("Roller", new Vector3(50, 0.45f, 0), typeof(NewScriptOrientationSurfce2));
			Scene.Box(Scene.Make("Wall", new Vector3(51.4f, 1, 0), null), new Vector3(2, 4, 2), false);
		});
		Host.Run(0.3f);
		// The roller is drawn toward the wall at x 51.4 and reaches an x speed of about 3 in 0.3
		// s.
		Assert.InRange(roller.rigidbody.velocity.x, 2.5f, 3.5f);
		Host.Run(0.7f);
		// The planet of mass 5 gives the moon, ten units away, about −0.5 of x speed in one
		// second, while the planet itself does not move.
		Assert.InRange(moon.rigidbody.velocity.x, -0.52f, -0.48f);
		Assert.Equal(Vector3.zero, planet.rigidbody.velocity);
	}

	[Fact]
	public void WaypointOpponentsFollowTheirContainerAndLap() {
		foreach(System.Type script in new[] { typeof(OpponentMagnetic), typeof(OpponentMagnetic3), typeof(BackupOpponentMagnetic2) }) {
			GameObject car = PrototypesRun.OpponentCar(script, script == typeof(OpponentMagnetic) ? 0.1f : 2);
			ControlsOfShip.gameStart = true;
			int last = 0, reached = 0;
			// The loop runs at most 2400 frames, 40 s at 60 frames a second. Each change of target
			// must step one waypoint forward modulo 4, and four changes bring the target back to
			// 0.
			for(int f = 0; f < 60 * 40 && reached < 4; f++) {
				Host.Frame();
				int target = Field<int>(car.GetComponent(script), "targetwaypoint");
				if(target != last) { Assert.Equal((last + 1) % 4, target); reached++; last = target; }
			}
			Assert.Equal(4, reached);
			Assert.Equal(0, last);
			Assert.InRange(car.transform.position.y, 0.05f, 2.05f);
			MonoBehaviour rival = (MonoBehaviour)car.GetComponent(script);
			// onBoost is read and set by reflection because the three scripts share no type.
			BoostsAgain(() => script.GetField("onBoost").SetValue(rival, true), () => (bool)script.GetField("onBoost").GetValue(rival));
		}

		// Lifted out of its ray's reach, it keeps its last distance and does not climb on.
		GameObject lifted = PrototypesRun.OpponentCar(typeof(OpponentMagnetic), 0.1f);
		Host.Run(1);
		lifted.transform.position += Vector3.up * 8;
		Host.Run(0.5f);
		Assert.InRange(lifted.transform.position.y, 8, 8.2f);
	}

	[Fact]
	public void WithoutLoopAnOpponentStopsAtTheLastWaypoint() {
		GameObject car = PrototypesRun.OpponentCar(typeof(OpponentMagnetic), 0.1f);
		car.GetComponent<OpponentMagnetic>().loop = false;
		Host.Run(15);
		// After 15 s without looping, the script has turned itself off and the target index reads
		// 0.
		Assert.False(car.GetComponent<OpponentMagnetic>().enabled);
		Assert.Equal(0, Field<int>(car.GetComponent<OpponentMagnetic>(), "targetwaypoint"));
	}

	[Fact]
	public void EarlierControllersDriveHoverAndRank() {
		GameObject car = PrototypesRun.OpponentCar(typeof(BackupOpponentMagnetic2), 1);
		ControlsOfShip.gameStart = true;
		float progress = 0;
		for(int f = 0; f < 6 * 60; f++) {
			Host.Frame();
			// The rank progress of entry 0 never goes down over 360 frames.
			Assert.True(CalculateOfPositionsWithColliders.positionValues[0] >= progress);
			progress = CalculateOfPositionsWithColliders.positionValues[0];
		}
		BackupOpponentMagnetic2 rival = car.GetComponent<BackupOpponentMagnetic2>();
		// Six seconds bring the car to lap 2 at about 1 unit of height, with its first child about
		// 0.85 below it.
		Assert.Equal(2, Field<int>(rival, "lap"));
		Assert.InRange(car.transform.position.y, 0.95f, 1.05f);
		Assert.InRange(car.transform.Cast<Transform>().First().localPosition.y, -0.9f, -0.8f);

		car = PrototypesRun.LoadBackupControlOfShip(RuntimePlatform.WindowsEditor);
		BackupControlOfShip controls = car.GetComponent<BackupControlOfShip>();
		BoostsAgain(() => controls.onBoost = true, () => controls.onBoost);
		// switchBarColor and a full energy let space start a manual boost. switchBarColor is
		// static and is put back afterwards.
		BackupControlOfShip.switchBarColor = true;
		BackupControlOfShip.Energy = 1;
		BoostsAgain(() => Tap("space"), () => controls.boostIsManual);
		BackupControlOfShip.switchBarColor = false;

		car = PrototypesRun.LoadBackupControlOfShip(RuntimePlatform.Android);
		// On Android a touch at (50, 50), on the left of the screen, turns left. An ended touch
		// followed by a frame with no touches returns the turn to 0.
		Input.touches = new[] { new Touch { position = new Vector2(50, 50), phase = TouchPhase.Began } };
		Host.Frame();
		Assert.True(BackupControlOfShip.turn < 0);
		Input.touches = new[] { new Touch { position = new Vector2(400, 300), phase = TouchPhase.Ended } };
		Host.Frame();
		Input.touches = new Touch[0];
		Host.Frame();
		Assert.Equal(0, BackupControlOfShip.turn);

		BackupMagnetic8 ship = PrototypesRun.LoadBackupMagnetic8();
		Host.Run(6);
		// gameStart is set within the first six seconds, so the ship can be driven after that.
		Assert.True(BackupMagnetic8.gameStart);
		BoostsAgain(() => Tap("space"), () => ship.boostIsManual);
		BoostsAgain(() => ship.onBoost = true, () => ship.onBoost);
		Input.SetKey("up", true);
		Host.Run(1);
		Assert.True(ship.rigidbody.velocity.z > 5);
		Assert.InRange(ship.transform.position.y, 0.95f, 1.05f);
		Assert.Equal("01", ship.guiActualPos.text);

		ship = PrototypesRun.LoadBackupMagnetic8();
		Host.Run(6);
		// Ten wall hits empty the energy bar, which takes away control and ends the race.
		for(int hit = 0; hit < 10; hit++) PrototypesRun.HitWall(ship);
		Assert.Equal(0, ship.EnergyMeter.sliderValue);
		Assert.False(ship.onControls);
		Assert.True(Field<bool>(ship, "raceEnded"));
	}

	[Fact]
	public void BackupMagnetic8EndsTheRaceOnItsThirdLap() {
		BackupMagnetic8 ship = PrototypesRun.LoadBackupMagnetic8();
		Host.Run(6);
		// The first crossing starts the clock, and crossings 2 to 4 close laps 1 to 3, ending the
		// race only at the fourth. The second lap lasts one second, so it is the fastest one.
		for(int crossing = 1; crossing <= 4; crossing++) {
			ship.SendMessage("StartCrono");
			Assert.Equal(crossing == 4, Field<bool>(ship, "raceEnded"));
			Host.Run(crossing == 2 ? 1 : 2);
		}
		Assert.InRange(Field<float>(ship, "fastestLap"), 0.95f, 1.05f);
		Assert.Equal("Lap 3/3", ship.guiTextLap.text);
		Assert.False(BackupMagnetic8.gameStart);
	}

	[Fact]
	public void SmallHelpersPassTouchesSightAndStops() {
		Receiver target = null;
		PrototypesRun.Load(RuntimePlatform.Android, 1, () => {
			Scene.Make("TouchCamera", new Vector3(0, 1, -10), null, typeof(Camera), typeof(OnTouchDown));
			target = Scene.Make("Target", new Vector3(0, 1, 0), null, typeof(Receiver)).GetComponent<Receiver>();
			Scene.Box(target.gameObject, new Vector3(2, 2, 2), false);
		});
		// A touch at screen position (400, 300) reaches the box straight in front of the camera
		// and arrives there as an OnMouseDown message.
		Input.touches = new[] { new Touch { position = new Vector2(400, 300), phase = TouchPhase.Began } };
		Host.Frame();
		Assert.Single(target.got);
		Assert.StartsWith("OnMouseDown", target.got[0]);

		GameObject walker = null, stopper = null;
		PrototypesRun.Load(RuntimePlatform.WindowsEditor, 1, () => {
			Scene.Box(Scene.Make("SightZone", new Vector3(0, 1, 10), null, typeof(OnSightTrigger)), new Vector3(4, 4, 4), true);
			walker = PrototypesRun.Body("Walker", new Vector3(0, 1, 0), typeof(Receiver));
			stopper = PrototypesRun.Body("Stopper", new Vector3(20, 1, 0), typeof(collisionBehaviour));
			Scene.Box(Scene.Make("StopZone", new Vector3(20, 1, 10), null), new Vector3(4, 4, 4), true);
			Scene.Make("Keeper", typeof(TempValues));
		});
		walker.rigidbody.velocity = stopper.rigidbody.velocity = new Vector3(0, 0, 10);
		Host.Run(2);
		// At 10 units a second the walker passes the sight trigger, 8 to 12 on z, within two
		// seconds, getting OnSight and then OutOfSight.
		Assert.Equal(new[] { "OnSight", "OutOfSight" }, walker.GetComponent<Receiver>().got.Select(g => g.Split(' ')[0]));
		Assert.Equal(Vector3.zero, stopper.rigidbody.velocity);
		// The stopper halts where it meets the stop zone's near side, at z 8, and its velocity is
		// zero.
		Assert.InRange(stopper.transform.position.z, 7, 8);
		Application.LoadLevel("StartMenu");
		Host.Frame();
		// After StartMenu loads, SavedPreferences and Keeper, which carries TempValues, are still
		// found, while Walker is gone.
		Assert.True(GameObject.Find("SavedPreferences"));
		Assert.True(GameObject.Find("Keeper"));
		Assert.False(GameObject.Find("Walker"));
	}
}
