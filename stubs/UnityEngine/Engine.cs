// Stand-in for the Unity engine's services: Time, Input (set by the host), Application, Screen,
// PlayerPrefs (in memory for the process), Debug, and the components that only hold values
// (Camera, AudioSource, Animation, Renderer, Material, GUIText, Texture2D).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		public static float realtimeSinceStartup { get; internal set; }
		public static float maximumDeltaTime = 0.3333333f;
		internal static float levelLoadTime;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Space, UpArrow, DownArrow, LeftArrow, RightArrow, R, Z }

	public static class Input {
		static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		public static bool multiTouchEnabled;

		// The host presses and releases keys by Unity's key names: "up", "left", "space", "z", ...
		public static void SetKey(string name, bool down) { if(down) held.Add(name); else held.Remove(name); }
		static string Name(KeyCode key) {
			switch(key) {
				case KeyCode.UpArrow: return "up";
				case KeyCode.DownArrow: return "down";
				case KeyCode.LeftArrow: return "left";
				case KeyCode.RightArrow: return "right";
				default: return key.ToString().ToLowerInvariant();
			}
		}
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string name) { return held.Contains(name) && !before.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(string name) { return !held.Contains(name) && before.Contains(name); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
		// The arrow keys and a/d (w/s) give -1, 0 or 1, without Unity's smoothing.
		public static float GetAxis(string axisName) {
			if(axisName == "Horizontal") return (GetKey("right") || GetKey("d") ? 1 : 0) - (GetKey("left") || GetKey("a") ? 1 : 0);
			if(axisName == "Vertical") return (GetKey("up") || GetKey("w") ? 1 : 0) - (GetKey("down") || GetKey("s") ? 1 : 0);
			throw new ArgumentException("Input Axis " + axisName + " is not setup.");
		}
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		internal static void EndFrame() { before = new HashSet<string>(held); }
		internal static void Reset() { held.Clear(); before.Clear(); acceleration = Vector3.zero; touches = new Touch[0]; }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int targetFrameRate = -1;
		/// <summary>
		/// Unity's Quit closes the player and OpenURL opens the link in a browser; both do nothing
		/// in this stub.
		/// </summary>
		public static void Quit() {}
		public static void OpenURL(string url) {}
		public static void LoadLevel(string name) { Host.LoadLevel(name); }
	}

	public static class Screen {
		/// <summary>
		/// A fixed 800 by 600 that the host can overwrite, unlike Unity, where Screen.width and
		/// height report the real window and cannot be assigned.
		/// </summary>
		public static int width = 800;
		public static int height = 600;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class iPhoneKeyboard {
		public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true, autorotateToLandscapeRight = true, autorotateToLandscapeLeft = true;
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		// For the host: every key and value, sorted by key.
		public static IEnumerable<KeyValuePair<string, object>> All() { return values.OrderBy(p => p.Key, StringComparer.Ordinal); }
	}

	public static class Debug {
		// What the scripts logged, in order; the host prints what it needs.
		public static readonly List<string> logs = new List<string>();
		public static void Log(object message) { logs.Add(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { logs.Add("Error: " + message); Console.Error.WriteLine("Error: " + message); }
		/// <summary>
		/// Draws nothing in this stub; Unity shows the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main {
			get { GameObject g = Host.Objects().FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy); return g == null ? null : g.camera; }
		}
		public Ray ScreenPointToRay(Vector3 position) {
			float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), w = h * Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * w, (position.y / Screen.height * 2 - 1) * h, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		public float pitch = 1;
		public float volume = 1;
		public int plays;
		/// <summary>
		/// Only counts the calls and plays no sound, unlike Unity's AudioSource.
		/// </summary>
		public void Play() { plays++; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { plays++; }
	}

	public class Animation : Behaviour {
		public int plays;
		/// <summary>
		/// Always answers true in this stub; Unity's Play returns false when there is no default
		/// clip to play.
		/// </summary>
		public bool Play() { plays++; return true; }
	}

	public class Material : Object {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class GUIText : Behaviour {
		public string text = "";
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		Color[] pixels;
		public bool applied;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); applied = false; }
		/// <summary>
		/// Only sets the flag in this stub; Unity uploads the pixels to the graphics card here.
		/// </summary>
		public void Apply() { applied = true; }
	}
}
