// The host's tally of a prefab's copies: each copy counts itself when it wakes, so a run can print
// how many were made and how many are still there.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Probe : MonoBehaviour {
	static readonly List<GameObject> made = new List<GameObject>();
	void Awake() { made.Add(gameObject); }
	public static void Clear() { made.Clear(); }
	public static int Made(string prefab) { return made.Count(g => g.name == prefab + "(Clone)"); }
	public static List<GameObject> Alive(string prefab) { return made.Where(g => g && g.name == prefab + "(Clone)").ToList(); }
}

// A receiver for the messages the small helpers send, noting each one with the time.
public class Receiver : MonoBehaviour {
	public readonly List<string> got = new List<string>();
	void Note(string message) { got.Add(string.Format("{0} at {1:0.00}", message, Time.time)); }
	void OnMouseDown() { Note("OnMouseDown"); }
	void OnSight() { Note("OnSight"); }
	void OutOfSight() { Note("OutOfSight"); }
}
