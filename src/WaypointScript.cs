/*
 * Gathers the waypoint container's Transforms into a static array shared by every script. The
 * array is filled only once Start has run.
 */
using UnityEngine;
using UnityScript.Lang;

public class WaypointScript : MonoBehaviour {
	
	public GameObject waypointContainer;
	
	private Array potentialWaypoints;
	
	[System.NonSerialized]
	public static  Transform[] waypoints;
	
	
	// Use this for initialization
	void Start () {
		getWaypoints();
	}
	
	void getWaypoints() {		

		// GetComponentsInChildren includes the container's own Transform as well as its
		// children's.
		potentialWaypoints = waypointContainer.GetComponentsInChildren(typeof(Transform));
		waypoints = (Transform[])potentialWaypoints.ToBuiltin(typeof(Transform));
	}

}
