// Stand-in for the Unity engine's immediate-mode GUI and editor gizmos. Nothing is drawn: each
// control is listed in GUI.drawn (Gizmos.drawn) so the host can print what is on screen, and a
// control answers a click that the host set in GUI.click (screen pixels) inside its rect under
// GUI.matrix.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GUIStyle {
		public string name = "";
		public GUIStyle(string name) { this.name = name; }
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle GetStyle(string styleName) {
			GUIStyle s = customStyles.FirstOrDefault(x => x.name == styleName);
			// A missing style gives null in this stub after a Debug.Log line; Unity logs a warning
			// and returns its error style, not null.
			if(s == null) Debug.Log("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return s;
		}
	}

	public class GUIContent {
		public string text = "";
		public static GUIContent none { get { return new GUIContent(); } }
	}

	public static class GUI {
		public delegate void WindowFunction(int id);
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static bool enabled = true;
		// Set by the host for one frame: a click at this screen point.
		public static Vector2? click;
		// What the last OnGUI pass drew, one line a control.
		public static readonly List<string> drawn = new List<string>();
		public static string focusedControl = "", nextControlName = "";
		static Vector2 origin;

		internal static void Reset() { matrix = Matrix4x4.identity; color = backgroundColor = Color.white; enabled = true; click = null; drawn.Clear(); skin = null; }
		internal static void BeginFrame() { drawn.Clear(); matrix = Matrix4x4.identity; origin = Vector2.zero; enabled = true; }

		// Lists a control; one that takes clicks answers a click inside its rect, once.
		static bool Draw(string kind, Rect r, string text, bool takesClicks = true) {
			drawn.Add(string.Format("{0} \"{1}\" {2}{3}", kind, text, new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height), enabled ? "" : " disabled"));
			nextControlName = "";
			if(click == null || !enabled || !takesClicks) return false;
			Vector3 p = matrix.InversePoint(new Vector3(click.Value.x, click.Value.y, 0));
			if(!r.Contains(new Vector2(p.x - origin.x, p.y - origin.y))) return false;
			click = null;
			drawn[drawn.Count - 1] += " clicked";
			return true;
		}
		static float ClickX(Rect r) {
			return matrix.InversePoint(new Vector3(click.Value.x, click.Value.y, 0)).x - origin.x - r.x;
		}

		public static bool Button(Rect position, string text) { return Draw("Button", position, text); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Draw("Button", position, text); }
		public static bool Toggle(Rect position, bool value, string text) { return Draw("Toggle " + value, position, text) ? !value : value; }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Toggle(position, value, text); }
		public static void Label(Rect position, string text) { Draw("Label", position, text, false); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text, false); }
		public static void Box(Rect position, string text) { Draw("Box", position, text, false); }
		public static void Box(Rect position, GUIContent content) { Draw("Box", position, content.text, false); }
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			Vector2? at = click;
			if(Draw("Slider " + value.ToString("0.00"), position, "")) value = leftValue + Mathf.Clamp01(ClickX(position, at) / position.width) * (rightValue - leftValue);
			return value;
		}
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb) {
			return HorizontalSlider(position, value, leftValue, rightValue);
		}
		static float ClickX(Rect r, Vector2? at) { click = at; float x = ClickX(r); click = null; return x; }
		public static int Toolbar(Rect position, int selected, string[] texts) {
			Vector2? at = click;
			if(Draw("Toolbar " + selected, position, string.Join("|", texts))) selected = Mathf.Clamp((int)(ClickX(position, at) / position.width * texts.Length), 0, texts.Length - 1);
			return selected;
		}
		public static void DrawTexture(Rect position, Texture image) {
			Draw("Texture", position, (image == null ? "none" : image.name ?? image.width + "x" + image.height) + " alpha " + color.a.ToString("0.00"), false);
		}
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
			Draw("Window " + id, clientRect, text, false);
			Vector2 outer = origin;
			origin = new Vector2(origin.x + clientRect.x, origin.y + clientRect.y);
			try { func(id); } finally { origin = outer; }
			// Always gives back the rect it was given; Unity returns the window's rect as the user
			// has moved it.
			return clientRect;
		}
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return Window(id, clientRect, func, text); }
		/// <summary>
		/// Does nothing in this stub; Unity lets the user drag the window when this is called
		/// inside the window function.
		/// </summary>
		public static void DragWindow() {}
		static readonly Stack<Vector2> scrolls = new Stack<Vector2>();
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
			Draw("ScrollView", position, "", false);
			scrolls.Push(origin);
			origin = new Vector2(origin.x + position.x - scrollPosition.x, origin.y + position.y - scrollPosition.y);
			return scrollPosition;
		}
		public static void EndScrollView() { origin = scrolls.Pop(); }
		public static void SetNextControlName(string name) { nextControlName = name; }
		/// <summary>
		/// Only records the name in this stub; Unity moves keyboard focus to the named control.
		/// </summary>
		public static void FocusControl(string name) { focusedControl = name; }
	}

	public static class Gizmos {
		public static Color color = Color.white;
		// What the last Host.DrawGizmos drew, one line a shape.
		public static readonly List<string> drawn = new List<string>();
		public static void DrawWireSphere(Vector3 center, float radius) { drawn.Add(string.Format("Sphere {0} r{1} {2}", center, radius, color)); }
		public static void DrawLine(Vector3 from, Vector3 to) { drawn.Add(string.Format("Line {0} -> {1} {2}", from, to, color)); }
	}
}
