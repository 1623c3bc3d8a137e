/*
 * Checks the menu scene's shop, track unlocking, best-time labels, data deletion, and how options
 * and the saved frame rate carry into a race. Every test starts with PlayerPrefs cleared. Values
 * are seeded with PlayerPrefs before the scene loads, and the scene reads them on its first frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	public MenuTests() { Host.Reset(); PlayerPrefs.DeleteAll(); }

	/// <summary>
	/// Gives the 1-based positions of the items that were activated; for example, activations of 0,
	/// 1 and 1 give {2, 3}.
	/// </summary>
	static int[] Activated(MenuItem[] items) { return items.Select((m, i) => m.activations > 0 ? i + 1 : 0).Where(i => i > 0).ToArray(); }

	[Fact]
	public void ShopShowsWhatWasBoughtAndSpendsOnlyWhatThereIs() {
		PlayerPrefs.SetInt("TotalScore", 3000);
		// Only a stored 1 counts as bought or active, so ship 4 and track 3, stored as 2, stay
		// off.
		PlayerPrefs.SetInt("Ship3Buyed", 1);
		PlayerPrefs.SetInt("Ship4Buyed", 2);
		PlayerPrefs.SetInt("Track2IsActive", 1);
		PlayerPrefs.SetInt("Track3IsActive", 2);
		MenuScene menu = MenuScene.Load();
		Host.Frame();
		Assert.Equal(new[] { 3 }, Activated(menu.ships));
		Assert.Equal(new[] { 2 }, Activated(menu.tracks));
		menu.shop.BuyShip(2);
		// Ship 2 costs 2500, which takes 3000 down to 500; ship 5 then costs more than 500, so it
		// is refused and nothing is spent.
		Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ship2Buyed"));
		Assert.Equal(new[] { 2, 3 }, Activated(menu.ships));
		menu.shop.BuyShip(5);
		Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("Ship5Buyed"));
	}

	[Fact]
	public void ExactCreditsBuyAShipAndDebugUnlocksAllTracks() {
		PlayerPrefs.SetInt("TotalScore", 8000);
		MenuScene menu = MenuScene.Load();
		menu.shop.debug = true;
		menu.shop.AllTracksActive = true;
		Host.Frame();
		Assert.Equal(Enumerable.Range(1, 17).ToArray(), Activated(menu.tracks));
		menu.shop.BuyShip(5);
		// Ship 5 costs exactly 8000, and buying it with 8000 leaves 0, so the purchase succeeds
		// with no credits to spare.
		Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ship5Buyed"));
	}

	[Fact]
	public void BestTimesSplitIntoMinutesSecondsTenthsAndDeleteAllClearsThem() {
		PlayerPrefs.SetInt("LapMinTrack2", 1);
		PlayerPrefs.SetInt("LapSecTrack2", 25);
		PlayerPrefs.SetInt("LapFractionTrack2", 6);
		PlayerPrefs.SetFloat("BestLapTrack2", 83.47f);
		PlayerPrefs.SetFloat("TotalTimeTrack2", 250.96f);
		PlayerPrefs.SetInt("TotalScore", 1500);
		MenuScene menu = MenuScene.Load();
		Host.Frame();
		Assert.Equal("01'25''06", menu.Label("track2Time"));
		// The fraction shows tenths as two digits: 83.47 s is 01'23'' and 4 tenths, and 250.96 s
		// is 04'10'' and 9 tenths.
		Assert.Equal("01'23''04", menu.Label("bestTrack2Time"));
		Assert.Equal("BEST LAP: 01'23''04", menu.Label("bestTimeTrack2InSelection"));
		Assert.Equal("Total Time: 04'10''09", menu.Label("totalTimeTrack2InSelection"));
		Assert.Equal("Your Credits : 1500", menu.Label("totalCreditsMenu"));
		menu.scores.DeleteAllData();
		// The cleared values show only after a delay, so the test waits 3.1 s.
		Host.Run(3.1f);
		Assert.Equal("00'00''00", menu.Label("track2Time"));
		Assert.Equal("BEST LAP: 00'00''00", menu.Label("bestTimeTrack2InSelection"));
		Assert.Equal("Total Time: 00'00''00", menu.Label("totalTimeTrack2InSelection"));
		Assert.Equal("0", menu.Label("totalCredits"));
	}

	[Fact]
	public void OptionsTakeEffectInTheNextRace() {
		GameStats.touchInputControls = true;
		GameStats.accelerometerControls = false;
		MenuScene menu = MenuScene.Load();
		Host.Frame();
		menu.fpsCheckbox.gameObject.SendMessage("OnActivate", true);
		menu.controlsPopup.SendMessage("OnSelectionChange", "Tilt");
		PlayerPrefs.SetInt("FPS", 60);
		// Setting −1 first makes the 60 below come from the race reading the saved FPS value.
		Application.targetFrameRate = -1;
		try {
			RaceScene race = RaceScene.Load(1, 0, 0);
			Host.Frame();
			Assert.True(race.player.GetComponent<FPS>().enabled);
			Assert.Equal(60, Application.targetFrameRate);
			Assert.True(race.controls.accelerometerControls);
			Assert.False(race.controls.onScreenTouchControls.activeSelf);
		} finally {
			GameStats.showFPS = false;
			GameStats.touchInputControls = true;
			GameStats.accelerometerControls = false;
		}
	}

	[Fact]
	public void SavedFrameRateSixtyKeepsSixtyAndAnythingElseGivesThirty() {
		RaceScene race = RaceScene.Load(1, 0, 0);
		foreach(int saved in new[] { 30, 60, 45, 0 }) {
			race.controls.SetFramerate(saved);
			// Only a saved 60 keeps 60; 30, 45 and 0 all give 30, and every call sets the maximum
			// frame time to 0.04 s.
			Assert.Equal(saved == 60 ? 60 : 30, Application.targetFrameRate);
			Assert.Equal(0.04f, Time.maximumDeltaTime);
		}
	}
}
