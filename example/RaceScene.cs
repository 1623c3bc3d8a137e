// The race scene as the host builds it: a ring of waypoint gates, the start and end gates, six
// ships of which ShipGameObjectActivator keeps the picked one, three rivals, the cameras and the
// NGUI labels the scripts fill. Drive() is the player at the keys.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RaceScene {
	public const float Radius = 160;
	public const int Gates = 20;
	public const int FloorLayer = 8;
	public GameObject player, opponents, rocketPrefab, explosionFinish, guiCamera, energyField, boostLabel, wrongWayLabel;
	public ControlsOfShip controls;
	public GUIdataOnScreen gui;
	public CalculateOfPositionsWithColliders ranking;
	public OpponentBehaviourWithColliderWaypoints[] rivals;
	public GameObject[] ships;
	public Transform[] touchButtons;
	public Transform wall, model, flare, shadow, scenery;

	// A point on the ring at angle a (radians), starting at the origin heading +z.
	public static Vector3 OnRing(float a, float y) { return new Vector3(Radius - Radius * (float)Math.Cos(a), y, Radius * Mathf.Sin(a)); }

	// Sets GameStats as the menu does, then loads the scene.
	public static RaceScene Load(int track, int ship, int mode) {
		GameStats.nextRaceTrack = track;
		GameStats.shipSelected = ship;
		GameStats.RaceModeSelected = mode;
		RaceScene race = new RaceScene();
		Host.Load(race.Build);
		return race;
	}

	static UILabel Label(string name, string text, Transform parent) {
		UILabel l = Scene.Add<UILabel>(name, parent);
		l.text = text;
		return l;
	}

	void Build() {
		Probe.Clear();
		ShipGameObjectActivator activator = Scene.Add<ShipGameObjectActivator>("ShipGameObjectActivator");
		GameObject floor = Scene.Make("Floor", new Vector3(Radius, -0.5f, 0), null);
		floor.layer = FloorLayer;
		Scene.Box(floor, new Vector3(4 * Radius, 1, 4 * Radius), false);

		GameObject waypoints = Scene.Make("Waypoints", typeof(WaypointsController));
		waypoints.GetComponent<WaypointsController>().stepOfGates = 1;
		for(int i = 0; i < Gates; i++) {
			float a = (i + 0.5f) * 2 * Mathf.PI / Gates;
			GameObject gate = Scene.Make("Gate" + i, OnRing(a, 1), waypoints.transform, typeof(WaypointGateBehaviour));
			gate.GetComponent<WaypointGateBehaviour>().index = i;
			// A slab across the track, thin along the way the cars go.
			Scene.Box(gate, Mathf.Abs(Mathf.Sin(a)) > 0.7f ? new Vector3(20, 10, 30) : new Vector3(30, 10, 20), true);
		}
		Scene.Box(Scene.Make("StartGate", new Vector3(0, 1, 0), null, typeof(StartGateBehaviours)), new Vector3(40, 10, 2), true);
		Scene.Box(Scene.Make("EndGate", OnRing(Mathf.PI, 1), null, typeof(EndGateBehaviours)), new Vector3(40, 10, 2), true);
		GameObject energyFloor = Scene.Make("EnergyFloor", OnRing(Mathf.PI / 2, 0.5f), null);
		energyFloor.tag = "energyFloor";
		Scene.Box(energyFloor, new Vector3(30, 2, 30), true);
		GameObject arrow = Scene.Make("TurboArrow", OnRing(1.5f * Mathf.PI, 0.5f), null);
		arrow.tag = "turboArrow";
		Scene.Box(arrow, new Vector3(30, 2, 6), true);
		// A block off the track; a test or a run may move it into the way of a ship or rockets.
		wall = Scene.Make("Wall", new Vector3(-100, 1, -100), null).transform;
		Scene.Box(wall.gameObject, new Vector3(4, 4, 4), false);

		// The GUI: NGUI labels, the energy bar and its tween, and the GUI camera that shakes.
		Transform ui = Scene.Make("UI Root").transform;
		guiCamera = Scene.Make("GuiCamera", Vector3.zero, ui, typeof(Animation));
		UITweener barColor = Scene.Add<UITweener>("EnergyBarColor", ui);
		boostLabel = Scene.Make("BoostReady", Vector3.zero, ui);
		wrongWayLabel = Scene.Make("WrongWay", Vector3.zero, ui);
		GameObject fpsLabel = Scene.Make("FPSLabel", Vector3.zero, ui);
		GameObject touchControls = Scene.Make("TouchControls", Vector3.zero, ui);
		touchButtons = new[] { "left", "right", "left brake", "right brake", "boost" }.Select(c => {
			ButtonCommand b = Scene.Add<ButtonCommand>("Button " + c, touchControls.transform);
			b.command = c;
			return b.transform;
		}).ToArray();
		GameObject accelControls = Scene.Make("AccelControls", Vector3.zero, ui);
		explosionFinish = Scene.Make("ExplosionFinish");
		GameObject explosion = Scene.Make("Explosion", typeof(Probe));
		Host.Prefab(explosion);
		rocketPrefab = Scene.Make("Rocket", typeof(RocketBehaviour), typeof(Rigidbody), typeof(Probe));
		Scene.Box(rocketPrefab, new Vector3(0.3f, 0.3f, 0.4f), false);
		rocketPrefab.GetComponent<RocketBehaviour>().ExplosionPrefab = explosion;
		rocketPrefab.GetComponent<RocketBehaviour>().layerMask = 1 << FloorLayer;
		Host.Prefab(rocketPrefab);

		// The six ships; the picked one carries the player's scripts.
		ships = new GameObject[6];
		for(int i = 0; i < 6; i++) ships[i] = Scene.Make("Ship" + (i + 1), new Vector3(0, 1, -5), null);
		player = ships[GameStats.shipSelected];
		player.name = "Player";
		player.tag = "Player";
		Rigidbody body = player.AddComponent<Rigidbody>();
		body.drag = 1;
		body.freezeRotation = true;
		Scene.Box(player, new Vector3(2, 1, 1.5f), false);
		player.AddComponent<AudioSource>();
		player.AddComponent<FPS>();
		controls = player.AddComponent<ControlsOfShip>();
		gui = player.AddComponent<GUIdataOnScreen>();
		ranking = player.AddComponent<CalculateOfPositionsWithColliders>();
		player.AddComponent<MainPlayerAutoPilotBehaviour>().enabled = false;
		model = Make("Model", player.transform, typeof(ShipTilt)).transform;
		flare = Make("Flare", player.transform, typeof(ExaustFlareBehaviours)).transform;
		shadow = Make("Shadow", player.transform, typeof(ShadowBehaviour)).transform;
		energyField = Make("EnergyField", player.transform, typeof(Renderer), typeof(EnergyFieldEffect));
		energyField.renderer.enabled = false;

		controls.onScreenFPS = fpsLabel;
		controls.accelLabel = Label("AccelLabel", "", ui);
		controls.onScreenTouchControls = touchControls;
		controls.onScreenAccelControls = accelControls;
		controls.barColor = barColor;
		controls.ExplosionPrefab = explosion;
		controls.ExplosionFinish = explosionFinish;
		controls.RocketPrefab = rocketPrefab;
		controls.colpo = new AudioClip { name = "colpo" };
		controls.GuiCamera = guiCamera;
		controls.EnergyField = energyField;
		ranking.guiWrongWay = wrongWayLabel;

		gui.barColor = barColor;
		gui.guiTextLap = Label("Lap", "Lap 0/3", ui);
		gui.guiTextCrono = Label("Crono", "", ui);
		gui.guiFastLap = Label("FastLap", "", ui);
		gui.guiActualPos = Label("Position", "", ui);
		gui.guiTextCountDown = Label("CountDown", "", ui);
		gui.finishGuiTextLap1 = Label("FinishLap1", "Lap 1: ", ui);
		gui.finishGuiTextLap2 = Label("FinishLap2", "Lap 2: ", ui);
		gui.finishGuiTextLap3 = Label("FinishLap3", "Lap 3: ", ui);
		gui.timeTrialGuiTextLap1 = Label("TimeTrialLap1", "Lap 1: ", ui);
		gui.timeTrialGuiTextLap2 = Label("TimeTrialLap2", "Lap 2: ", ui);
		gui.timeTrialGuiTextLap3 = Label("TimeTrialLap3", "Lap 3: ", ui);
		gui.timeTrialGuiTextTotalTime = Label("TotalTime", "Total Time: ", ui);
		gui.finishGuiPositioning = Label("FinishPosition", "", ui);
		gui.creditsEarned = Label("CreditsEarned", "Credits earned: ", ui);
		gui.totalCredits = Label("TotalCredits", "Total credits: ", ui);
		gui.Congratulations = Scene.Make("Congratulations", Vector3.zero, ui, typeof(AudioSource)).audio;
		gui.EnergyMeter = Scene.Add<UISlider>("EnergyMeter", ui);
		gui.guiBostReady = boostLabel;

		// The rivals, on the grid behind the player.
		opponents = Scene.Make("Opponents");
		rivals = new OpponentBehaviourWithColliderWaypoints[3];
		Vector3[] grid = { new Vector3(-6, 1, -8), new Vector3(6, 1, -12), new Vector3(0, 1, -12) };
		for(int i = 0; i < 3; i++) {
			GameObject rival = Scene.Make(i == 0 ? "OpponentPrefab" : "Opponent" + (i + 1), grid[i], opponents.transform, typeof(Rigidbody), typeof(OpponentBehaviourWithColliderWaypoints));
			rival.rigidbody.drag = 1;
			rival.rigidbody.freezeRotation = true;
			Scene.Box(rival, new Vector3(2, 1, 1.5f), false);
			rivals[i] = rival.GetComponent<OpponentBehaviourWithColliderWaypoints>();
			rivals[i].indexNumber = i + 1;
			Make("Model", rival.transform, typeof(OpponentShipTilt));
			Make("Flare", rival.transform, typeof(ExaustFlareBehaviourOpp));
		}

		GameObject camera = Scene.Make("Main Camera", new Vector3(0, 3, -16), null, typeof(Camera), typeof(AudioSource), typeof(FollowPlayer));
		camera.tag = "MainCamera";
		camera.GetComponent<FollowPlayer>().target = player.transform;
		camera.GetComponent<FollowPlayer>().distance = 6;
		scenery = Scene.Make("Scenery", new Vector3(Radius, 0, 0), null, typeof(Renderer), typeof(TextureScroll), typeof(SimpleRotate)).transform;
		scenery.GetComponent<TextureScroll>().AsseX = true;
		// A turret beside the start that fires on R, one rocket a frame.
		Scene.Make("Turret", new Vector3(-40, 1, 0), null, typeof(WeaponsFire)).GetComponent<WeaponsFire>().RocketPrefab = rocketPrefab;

		activator.Ships = ships;
		activator.Opponents = opponents;
	}

	static GameObject Make(string name, Transform parent, params Type[] components) {
		return Scene.Make(name, parent.position, parent, components);
	}

	// How the player's hands reach the ship: "keys" in the editor, "touch" buttons or "tilt" on a
	// phone. The menu's picks for the controls go into GameStats before the scene loads.
	public static string hands = "keys";
	readonly Dictionary<string, bool> pressed = new Dictionary<string, bool>();
	public readonly Dictionary<string, int> presses = new Dictionary<string, int>();

	public static void PickHands(string how) {
		hands = how;
		Application.platform = how == "keys" ? RuntimePlatform.WindowsEditor : RuntimePlatform.Android;
		GameStats.touchInputControls = how != "tilt";
		GameStats.accelerometerControls = how == "tilt";
	}

	// The player steers toward the next gate and boosts whenever boost is unlocked.
	public void Drive() { Drive(CalculateOfPositionsWithColliders.targetwaypoint); }
	public void Drive(int gate) {
		Vector3 local = player.transform.InverseTransformPoint(WaypointsController.waypoints[gate].position);
		float angle = Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg;
		bool boost = !ControlsOfShip.boostDeactivated;
		if(hands == "keys") {
			// Off the throttle in a tight turn, so the ship does not circle round the gate.
			Input.SetKey("up", Mathf.Abs(angle) < 45);
			Input.SetKey("right", angle > 2);
			Input.SetKey("left", angle < -2);
			Input.SetKey("space", boost);
		} else if(hands == "touch") {
			Press("left", angle < -2 && angle >= -8);
			Press("left brake", angle < -8);
			Press("right", angle > 2 && angle <= 8);
			Press("right brake", angle > 8);
			Press("boost", boost);
		} else {
			Input.acceleration = new Vector3(Mathf.Clamp(angle / 20, -1, 1), 0, 0);
		}
	}

	// An NGUI button sends OnPress(true) when touched and OnPress(false) when let go.
	public void Press(string command, bool down) {
		bool was;
		pressed.TryGetValue(command, out was);
		if(was == down) return;
		pressed[command] = down;
		if(down) presses[command] = (presses.ContainsKey(command) ? presses[command] : 0) + 1;
		touchButtons.First(b => b.GetComponent<ButtonCommand>().command == command).gameObject.SendMessage("OnPress", down);
	}

	public void Release() {
		foreach(string key in new[] { "up", "left", "right", "space", "r", "z" }) Input.SetKey(key, false);
		foreach(string command in pressed.Keys.ToList()) Press(command, false);
		Input.acceleration = Vector3.zero;
	}
}
