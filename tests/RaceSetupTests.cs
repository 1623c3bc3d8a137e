using System.Linq;
using UnityEngine;
using Xunit;

public class RaceSetupTests {
	public RaceSetupTests() { Host.Reset(); PlayerPrefs.DeleteAll(); RaceScene.PickHands("keys"); }

	[Fact]
	public void PickedShipAloneIsActiveAndTheTablesSetTheSpeeds() {
		RaceScene race = RaceScene.Load(4, 1, 0);

		Assert.Equal(new[] { false, true, false, false, false, false }, race.ships.Select(s => s.activeSelf).ToArray());
		Assert.Equal(62, ControlsOfShip.normalSpeed);
		Assert.Equal(75, ControlsOfShip.maxSpeed);
		// The ship woke after the activator, so its own copy of the speed is the table's too.
		Assert.Equal(62, ControlsOfShip.getSpeed);
		Assert.Equal(62, OpponentBehaviourWithColliderWaypoints.minSpeed);
		Assert.Equal(66, OpponentBehaviourWithColliderWaypoints.maxSpeed);
		Assert.Equal(75, OpponentBehaviourWithColliderWaypoints.maxBoost);
		Assert.True(race.opponents.activeSelf);
	}
}
