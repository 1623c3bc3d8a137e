using System;
using UnityEngine;

	[Serializable]
	public class NewScriptOrientationSurfce2 : MonoBehaviour 
	{

		public float magneticStrength = 10;
		
		public float force = 5;
		
		public float smoothTime = 0.4F;
		
		private Vector3 velocity = Vector3.zero;
		
		private Vector3 relative;
		private Vector3 oldPosition;
		
		private Vector3 v;

		public virtual void Update() {
		
		if (Input.GetKey ("up"))
			
			rigidbody.AddForce(Vector3.forward * force);
		
		if (Input.GetKey ("left"))
			
			rigidbody.AddTorque(Vector3.left*force);
		
		if (Input.GetKey ("right"))
				
			rigidbody.AddTorque(Vector3.right*force);

	}
		
	public virtual void OnCollisionStay(Collision collision) {
		
		// Only the first contact point is used. A collision always reports at least one.
		ContactPoint contact = collision.contacts[0];
		// Only this body is pulled into the latest contact surface, at magneticStrength; the
		// scene's gravity stays as it is for every other body.
		rigidbody.AddForce(contact.normal * -magneticStrength);
		
		
		
	}
}
