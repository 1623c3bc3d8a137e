/*
 * On each physics step, pulls every other rigidbody within range toward this object, once per
 * body, with a force equal to this object's mass divided by the distance. This object needs its
 * own rigidbody for the mass.
 */
using UnityEngine;

[System.Serializable]
public class Gravity : MonoBehaviour {
	public float range;
	
	public Gravity() {
		range = 30.0f;
	}
	
	public virtual void FixedUpdate(){
		var  colliders = Physics.OverlapSphere(transform.position, range);
		// Several colliders can share one rigidbody; this list stops such a body from being pulled
		// more than once per step.
		var  alreadyAffecteds = new UnityScript.Lang.Array();
		for (int i = 0; i < colliders.Length; i++) {
			// Colliders with no rigidbody, and this object's own body, are skipped.
			if((colliders[i].attachedRigidbody != null) && (colliders[i].attachedRigidbody != rigidbody)) {
				var  alreadyAffected = false;
				for(int k = 0; k < alreadyAffecteds.length; k++) {
					if(colliders[i].attachedRigidbody == alreadyAffecteds[k]) {
						alreadyAffected = true;
						break;
					}
				}
				if(alreadyAffected) continue;
				alreadyAffecteds.Add(colliders[i].attachedRigidbody);
				// Calculate distance from the gravityRangeObjct
				var  explosionDir3 = transform.position - colliders[i].transform.position;
				// Normalize
				var  distanceToObject = explosionDir3.magnitude;
				// The direction divided by distance squared is a unit vector divided by distance:
				// mass 5 at distance 10 gives a force of 0.5, aimed at the collider's transform.
				colliders[i].attachedRigidbody.AddForce((explosionDir3 / distanceToObject / distanceToObject) * rigidbody.mass);
			}
		}
	}
}
