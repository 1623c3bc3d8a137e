// The GUI controls demo and the editor's waypoint gizmos, as the host runs them: GUIFeatures on an
// 800x600 screen clicked through like a player would, and three waypoint drawers repainted.
using System;
using System.Linq;
using UnityEngine;

public static class GuiRun {
	public static GUIFeatures Load() {
		GUIFeatures demo = null;
		Screen.width = 800;
		Screen.height = 600;
		Host.Load(() => {
			demo = Scene.Add<GUIFeatures>("GUI");
			demo.mySkin = new GUISkin { name = "BlackishSkin", customStyles = new[] { "ButtonTiny", "ButtonBig", "RadioButton", "SliderLabel", "onOffSlider",
				"onOffSliderThumb", "musicSlider", "musicSliderThumb", "soundSliderThumb", "PopupWindow", "xButton" }.Select(n => new GUIStyle(n)).ToArray() };
			demo.myStyle = new GUIStyle("Title");
			demo.logo = new Texture2D(256, 128) { name = "logo" };
			demo.bgImgs = Enumerable.Range(0, 4).Select(i => new Texture2D(512, 512) { name = "bg" + i }).ToArray();
			demo.screenTitle = new[] { "Logo", "Buttons", "Switches and Sliders", "Window", "Popup", "Animated", "Fading Images", "Links" };
		});
		Host.Frame();
		return demo;
	}

	// A click at a point of the GUI's centred coordinates, (0, 0) being the screen's centre.
	public static void Click(float x, float y) {
		GUI.click = new Vector2(Screen.width / 2 + x, Screen.height / 2 + y);
		Host.Frame();
		GUI.click = null;
	}
	public static void Next() { Click(190, 137); }
	public static void Prev() { Click(-190, 137); }

	public static void Run() {
		Console.WriteLine("== gui");
		GUIFeatures demo = Load();
		Page(demo);
		for(int i = 1; i < demo.screenTitle.Length; i++) {
			Next();
			Host.Frame();
			Page(demo);
			if(demo.currentScreen == 3) {
				Click(212, -74);
				Host.Frame();
				Console.WriteLine("  clicked the window's X: showWindow {0}; drawn now: {1}", demo.showWindow, Drawn("Show Window"));
				Click(120, 1);
				Host.Frame();
				Console.WriteLine("  clicked Show Window: showWindow {0}; drawn now: {1}", demo.showWindow, Drawn("WINDOW"));
			}
			if(demo.currentScreen == 4) {
				Click(10, 39);
				Host.Frame();
				Console.WriteLine("  clicked Okay: showPopupWindow {0}; drawn now: {1}", demo.showPopupWindow, Drawn("Open Popup"));
			}
			if(demo.currentScreen == 6)
				for(int s = 0; s < 4; s++) {
					Host.Run(2.5f);
					Console.WriteLine("  after {0:0.0} s: {1}", (s + 1) * 2.5f, GUI.drawn.First(d => d.StartsWith("Texture \"bg")));
				}
		}
		Console.WriteLine("-- Next once more on the last page: {0}", GUI.drawn.First(d => d.Contains("\"Next\"")));
		Next();
		Console.WriteLine("  currentScreen {0}", demo.currentScreen);
		Prev();
		Host.Frame();
		Console.WriteLine("-- Prev: currentScreen {0}, title \"{1}\"", demo.currentScreen, demo.screenTitle[demo.currentScreen]);
	}

	static string Drawn(string text) { return GUI.drawn.Any(d => d.Contains("\"" + text + "\"")) ? text + " shown" : text + " not shown"; }

	static void Page(GUIFeatures demo) {
		Console.WriteLine("-- page {0} \"{1}\": {2}", demo.currentScreen, GUI.drawn.First(d => d.StartsWith("Label") && d.Contains(demo.screenTitle[demo.currentScreen])).Split('"')[1],
			string.Join("; ", GUI.drawn.Where(d => !d.StartsWith("Box \"\"") && !d.StartsWith("Texture \"none")).Select(d => d.Substring(0, d.LastIndexOf('"') + 1) + (d.EndsWith("disabled") ? " (disabled)" : ""))));
	}

	public static void Gizmos() {
		Console.WriteLine("== gizmos");
		WaypointScript script = null;
		Host.Load(() => {
			Type[] drawers = { typeof(DrawWaypointRedGreen), typeof(DrawWaypointWhiteBlue), typeof(DrawWaypointsMagenWhite) };
			for(int d = 0; d < 3; d++) {
				GameObject container = Scene.Make(drawers[d].Name, new Vector3(0, 0, d * 50), null, drawers[d]);
				for(int i = 0; i < 3; i++) Scene.Make("Waypoint" + i, new Vector3(10 + i * 20, 0, d * 50 + i * 5), container.transform);
				if(d == 0) {
					script = Scene.Add<WaypointScript>("WaypointScript");
					script.waypointContainer = container;
				}
			}
		});
		Host.Frame();
		Host.DrawGizmos();
		foreach(string shape in UnityEngine.Gizmos.drawn) Console.WriteLine("  " + shape);
		Console.WriteLine("WaypointScript.waypoints: {0}", string.Join(", ", WaypointScript.waypoints.Select(t => t.name + " " + t.position)));
	}
}
