/*
 * Halts a body on trigger entry. While it touches a collider, draws each contact normal as a
 * 200-unit white debug ray.
 */
using UnityEngine;

public class collisionBehaviour : MonoBehaviour {

	/// <summary>
	/// Clears both linear and angular velocity, so the body stops moving and spinning at once.
	/// </summary>
	void OnTriggerEnter(Collider other){
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;	
	}

	void OnCollisionStay(Collision collisionInfo){
		foreach(ContactPoint contact in collisionInfo.contacts){
			Debug.DrawRay(contact.point, contact.normal * 200, Color.white);
		}
	}
}
