/*
 * Checks steering for editor keys, on-screen touch buttons and tilt by reading the player's yaw
 * and the model's bank after a number of seconds of Host frames. Each test builds a fresh race
 * after Host and PlayerPrefs are reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests {
	public DrivingTests() { Host.Reset(); PlayerPrefs.DeleteAll(); }

	static float Yaw(RaceScene race) { return race.player.transform.eulerAngles.y; }
	/// <summary>
	/// DeltaAngle gives the signed change in yaw within ±180°, so a turn that wraps past 360 still
	/// reads as a small change.
	/// </summary>
	static float TurnOver(RaceScene race, float seconds) {
		float before = Yaw(race);
		Host.Run(seconds);
		return Mathf.DeltaAngle(before, Yaw(race));
	}

	[Fact]
	public void EditorKeysThrustTurnAndBankTheShip() {
		RaceScene race = Races.Started(1, 0, 0);
		Input.SetKey("up", true);
		Host.Run(2);
		float speed = race.player.rigidbody.velocity.magnitude;
		Assert.InRange(speed, 30, 50);
		// The flare's width follows speed / 200 clamped to 0.09 to 0.25; at a speed of 40 it is
		// 0.2.
		Assert.Equal(Mathf.Clamp(speed / 200, 0.09f, 0.25f), race.flare.localScale.x, 2);
		Input.SetKey("right", true);
		Assert.InRange(TurnOver(race, 0.5f), 33, 42);
		// A right turn banks the model to a negative roll of more than 10°.
		Assert.True(Mathf.DeltaAngle(0, race.model.localEulerAngles.z) < -10);
		Input.SetKey("z", true);
		Host.Frame();
		// While z is held, the turn speed is 75 × 1.7 = 127.5, and it is back to 75 on the first
		// frame after release.
		Assert.Equal(75 * 1.7f, ControlsOfShip.turnSpeed, 3);
		Input.SetKey("z", false);
		Host.Frame();
		Assert.Equal(75, ControlsOfShip.turnSpeed);
		Assert.True(Vector3.Distance(Camera.main.transform.position, race.player.transform.position) < 10);
	}

	[Fact]
	public void TouchButtonsDriveAndTheBrakeTurnsHarder() {
		RaceScene race = Races.Started(1, 0, 0, "touch");
		race.Press("right", true);
		float plain = TurnOver(race, 1);
		Assert.InRange(plain, 70, 80);
		Assert.True(race.player.rigidbody.velocity.magnitude > 20);
		race.Press("right", false);
		race.Press("right brake", true);
		float brake = TurnOver(race, 1);
		// Braking on the right adds about 15 to 25 degrees a second on top of the plain turn of 70
		// to 80.
		Assert.InRange(brake - plain, 15, 25);
		race.Press("right brake", false);
		// Let go, the ship runs on the last frame's turn once and then straight.
		Assert.InRange(TurnOver(race, 0.5f), -2, 2);
	}

	[Fact]
	public void TiltTurnsAndBanksTheShip() {
		RaceScene race = Races.Started(1, 0, 0, "tilt");
		Input.acceleration = new Vector3(0.5f, 0, 0);
		// A sideways tilt of 0.5 turns about 58 to 70 degrees a second and banks the model close
		// to −40°.
		Assert.InRange(TurnOver(race, 1), 58, 70);
		Assert.InRange(Mathf.DeltaAngle(0, race.model.localEulerAngles.z), -42, -38);
	}
}
