// The menu scene as the host builds it: the shop (SaveMenuPreferences with its menu ships and
// tracks), the best-times panel (BestScoresGui with every label it fills), the FPS checkbox
// (ButtonCommand) and the controls popup's receiver (ControlsOfShip).
using System.Linq;
using System.Reflection;
using UnityEngine;

// A menu entry that SaveMenuPreferences tells to Activate, counting the calls.
public class MenuItem : MonoBehaviour {
	public int activations;
	void Activate() { activations++; }
}

public class MenuScene {
	public SaveMenuPreferences shop;
	public BestScoresGui scores;
	public ButtonCommand fpsCheckbox;
	public GameObject controlsPopup;
	public MenuItem[] ships, tracks;

	public static MenuScene Load() {
		MenuScene menu = new MenuScene();
		Host.Load(menu.Build);
		return menu;
	}

	public void Build() {
		shop = Scene.Add<SaveMenuPreferences>("SavedPreferences");
		// The first ship is free, as its Inspector price says.
		shop.ship1Price = 0;
		ships = Enumerable.Range(1, 6).Select(i => Scene.Add<MenuItem>("MenuShip" + i, shop.transform)).ToArray();
		tracks = Enumerable.Range(1, 17).Select(i => Scene.Add<MenuItem>("MenuTrack" + i, shop.transform)).ToArray();
		for(int i = 1; i <= 6; i++) typeof(SaveMenuPreferences).GetField("menuShip" + i).SetValue(shop, ships[i - 1].gameObject);
		for(int i = 1; i <= 17; i++) typeof(SaveMenuPreferences).GetField("menuTrack" + i).SetValue(shop, tracks[i - 1].gameObject);

		scores = Scene.Add<BestScoresGui>("BestScores");
		scores.SavedPrefencesLink = shop.gameObject;
		foreach(FieldInfo f in typeof(BestScoresGui).GetFields().Where(f => f.FieldType == typeof(UILabel)))
			f.SetValue(scores, Scene.Add<UILabel>(f.Name, scores.transform));

		fpsCheckbox = Scene.Add<ButtonCommand>("ShowFPSCheckbox");
		// The popup list's receiver: the ship controls, switched off in the menu but for the message.
		controlsPopup = Scene.Make("ControlsPopup", typeof(FPS));
		ControlsOfShip controls = controlsPopup.AddComponent<ControlsOfShip>();
		controls.enabled = false;
		controls.onScreenFPS = Scene.Make("FPSLabel");
		controls.ExplosionFinish = Scene.Make("Explosion");
	}

	public string Label(string field) { return ((UILabel)typeof(BestScoresGui).GetField(field).GetValue(scores)).text; }
}
