using System;
using UnityEngine;

	[Serializable]
	public class NewScriptOrientationSurface : MonoBehaviour 
			{


		// define variables
		public float moveSpeed = 8.0f;
		public float turnSpeed = 90.0f;
		public float gravity = 50.0f;
		public bool isGrounded;
		public float deltaGround = 0.2f;
		
		
		private Vector3 myNormal; //normal that my vehicle is aligned to
		private float turnAngle;
		private float distGround; //distance from ground
		private bool jumping;
		private float vertSpeed;
		
		

		public virtual void Start() {
			// make sure we are aligned to any surface that we start on
			myNormal = transform.up;
			// Freezing rotation stops physics from tipping the craft. Orientation comes only from
			// the script.
			rigidbody.freezeRotation = true;
			

		}
		
		
		public virtual void FixedUpdate() {
			
			// apply constant weight force according to character normal:
			rigidbody.AddForce(-gravity*myNormal);
		}
		
		public virtual void Update() {

		
		RaycastHit hit;

		
		// move on X axis + rotate
		float turn = Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime;

		// The accumulated angle is kept between -360 and 360.
		turnAngle = (turnAngle + turn) % 360;

		
		// raycast to new orientation's "bottom" 
		Ray ray = new Ray(transform.position, -myNormal); // cast ray downwards
		
		// The ray has no length or layer limit, so any collider below can set the alignment,
		// including the craft's own.
		if(Physics.Raycast(ray, out hit)) {
			
			
			// check if ground is beneath us, only align to ground if it is
			
			myNormal = Vector3.Lerp(myNormal, hit.normal, Time.deltaTime);
			
		}
		
		// calculate new heading
		Quaternion newRot = Quaternion.FromToRotation(Vector3.up, myNormal);
		newRot *= Quaternion.Euler(0, turnAngle, 0);
		
		// align with terrain normal
		transform.rotation = newRot;
		

			Vector3 moveDirection = Input.GetAxis("Vertical") * moveSpeed * Vector3.forward;
		
		// apply vertical velocities
		moveDirection.y = vertSpeed;
		
		// The move is a direct transform change made in Update. It goes around the physics step.
		transform.Translate(moveDirection * Time.deltaTime, Space.Self);
					}
		}
