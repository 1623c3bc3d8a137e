/*
 * When a collider enters this trigger, its object gets addCounter and resetCamAngle messages;
 * objects with no receivers are skipped without error.
 */
using UnityEngine;

[System.Serializable]
public class EndGateBehaviours : MonoBehaviour {
	
	public virtual void OnTriggerEnter( Collider other  ){
		other.gameObject.SendMessage("addCounter", SendMessageOptions.DontRequireReceiver);
		other.gameObject.SendMessage("resetCamAngle", SendMessageOptions.DontRequireReceiver);
	}
}
