/*
 * Sends OnSight to any collider's object that enters this trigger and OutOfSight when it leaves;
 * objects without these handlers are skipped.
 */
using System;
using UnityEngine;

	[Serializable]
	public class OnSightTrigger : MonoBehaviour 
	{

	public virtual void OnTriggerEnter(Collider other) {
		other.gameObject.SendMessage("OnSight",SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void OnTriggerExit(Collider other) {
		other.gameObject.SendMessage("OutOfSight",SendMessageOptions.DontRequireReceiver);
	}
}
