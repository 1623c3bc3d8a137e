// Stand-in for the GUI skin pack's helper, built on the (stand-in) GUI: labelled fields with a
// clear button, an on/off switch, a labelled slider, and page dots.
using UnityEngine;

public static class BlackishGUI {
	static string WithX(Rect position, string text, string shown) {
		GUI.Label(new Rect(position.x, position.y, position.width - position.height, position.height), shown);
		return GUI.Button(new Rect(position.x + position.width - position.height, position.y, position.height, position.height), "X") ? "" : text;
	}
	public static string TextFieldWithX(Rect position, string text) { return WithX(position, text, text); }
	public static string PasswordFieldWithX(Rect position, string password) { return WithX(position, password, new string('*', password.Length)); }

	// A switch that reads 0 (off) or 1 (on); a click flips it.
	public static float OnOffSwitchWithLabel(Rect position, float value, string label, GUIStyle slider, GUIStyle thumb, GUIStyle labelStyle) {
		GUI.Label(new Rect(position.x, position.y, position.width * 0.5f, position.height), label, labelStyle);
		bool on = GUI.Toggle(new Rect(position.x + position.width * 0.5f, position.y, position.width * 0.5f, position.height), value >= 0.5f, value >= 0.5f ? "ON" : "OFF");
		return on ? 1 : 0;
	}

	public static float HorizontalSliderWithLabel(Rect position, float labelWidth, float value, string label, GUIStyle slider, GUIStyle thumb, GUIStyle labelStyle) {
		GUI.Label(new Rect(position.x, position.y, labelWidth, position.height), label, labelStyle);
		return GUI.HorizontalSlider(new Rect(position.x + labelWidth, position.y, position.width - labelWidth, position.height), value, 0, 1, slider, thumb);
	}

	// One dot a page, centred on position, the current one filled.
	public static void Dots(Vector2 position, int count, int current) {
		for(int i = 0; i < count; i++)
			GUI.Label(new Rect(position.x + (i - count * 0.5f) * 20, position.y, 20, 20), i == current ? "●" : "○");
	}
}
