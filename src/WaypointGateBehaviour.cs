/*
 * When any collider enters this trigger, sends this gate's index to that object's SwitchWaypoint
 * handler, and ignores objects that have none.
 */
using UnityEngine;

[System.Serializable]
public class WaypointGateBehaviour : MonoBehaviour {
    public int index;

    public void OnTriggerEnter (Collider other) {
        other.gameObject.SendMessage("SwitchWaypoint", index, SendMessageOptions.DontRequireReceiver);
    }
}
