// The host's helper: makes an object with the given components, as a scene file would hold it.
using System;
using UnityEngine;

public static class Scene {
	public static GameObject Make(string name, Vector3 position, Transform parent, params Type[] components) {
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent);
		g.transform.position = position;
		foreach(Type t in components) g.AddComponent(t);
		return g;
	}
	public static GameObject Make(string name, params Type[] components) { return Make(name, Vector3.zero, null, components); }

	public static T Add<T>(string name, Transform parent = null) where T : Component {
		return Make(name, Vector3.zero, parent, typeof(T)).GetComponent<T>();
	}

	public static BoxCollider Box(GameObject g, Vector3 size, bool trigger) {
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}
}
