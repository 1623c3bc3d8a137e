/*
 * Builds a static waypoint list from the child transforms of this object, reversed if asked, and
 * copies the inspector's first gate and gate step into statics, all during Awake.
 */
using UnityEngine;

[System.Serializable]
public class WaypointsController : MonoBehaviour {
    public bool reverse;
    public int firstGateToStart;
    public int stepOfGates;
    [System.NonSerialized]
    public static int startingGate;
    [System.NonSerialized]
    public static int gateStep;

    UnityScript.Lang.Array potentialWaypoints;
    [System.NonSerialized]
    public static Transform[] waypoints;

    public void Awake() {
        getWaypoints(this.gameObject);
        startingGate = firstGateToStart;
        gateStep = stepOfGates;
    }

    public void getWaypoints(GameObject waypointContainer) {
        potentialWaypoints = waypointContainer.GetComponentsInChildren(typeof(Transform));
        // GetComponentsInChildren also returns the container's own transform, first in the list,
        // so Shift drops it and only children are left as waypoints.
        potentialWaypoints.Shift();
        if (reverse) { 
            potentialWaypoints.Reverse();    
        }
        waypoints = (Transform[])potentialWaypoints.ToBuiltin(typeof(Transform));
    }
}
