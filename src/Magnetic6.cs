using System;
using UnityEngine;
using System.Collections;

	[Serializable]
	public class Magnetic6 : MonoBehaviour 
	{
		public float normalSpeed = 350;
		public float maxSpeed = 600;
		public float gravity = 1000;
		public float turnSpeed = 60;
		public float distanceToGround = 2;
		public float distanceStep = 2;
		public bool fixedHover = true;
		public bool forceHover;
		public Rect boostButton = new Rect(80, 100, 100, 60);
		public float groundVel = 0.5F;
		public bool jumping;
		public float downForce = 20;
		public float boostTime = 2;
		public bool onBoost;
		public float sineWaveAmplitude = 1;
		public float sineWaveFreq = 5;
		public LayerMask layerMask;
		float targetPosition;
		float newPosition;
		public float smoothTimeUp = 0.3F;
		public float smoothTimeRunUp = 0.8F;
		float yVelocity;
		bool gameStart;
		private Vector3 myNormal; //normal that my vehicle is aligned to
		private float turnAngle;
		private float distance;
		RaycastHit hit;
		float speed;
		bool boostReady = true;
		float rayDistance = 5;
		public float accelForce = 100f;

		public virtual void Start() {
			speed = normalSpeed;
			myNormal = transform.up;

		}

		public virtual void FixedUpdate() {
			// The ray is cast along the current aligned normal rather than world down, so on
			// banked or inverted track it still points at the surface beneath the craft.
			Ray ray = new Ray(transform.position, -myNormal);// cast the ray in local space

		Debug.DrawRay (transform.position, -myNormal, Color.red);

			// The ray reaches past the default hover height of 2, as the opponents' rays do.
			if (Physics.Raycast( ray, out hit, rayDistance, layerMask.value)) {
				// if it hit something...
				myNormal = Vector3.Lerp(myNormal, hit.normal, Time.deltaTime);
			}
		// A miss leaves hit empty with distance 0; no ground within reach counts as the ray's
		// length instead, so applyForce pushes the craft down rather than up without end.
		distance = hit.collider != null ? hit.distance : rayDistance;
		
		// Keyboard thrust is read only in the Windows editor and touch thrust only on Android, so
		// other platforms get no forward force here.
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			
						if (Input.GetKey ("up"))
								rigidbody.AddRelativeForce (Vector3.forward * speed);

						if (Input.GetKey ("down"))
								rigidbody.AddRelativeForce (-Vector3.forward * speed);

		
				}

				if (Application.platform == RuntimePlatform.Android) {
			
						// Any touch at all drives forward, including a touch on the Boost button.
						if (Input.touchCount > 0)
								rigidbody.AddRelativeForce (Vector3.forward * speed);
				}
			}

		public virtual void Update() {

		// move on X axis + rotate
			float turn = Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime;



			if (Application.platform == RuntimePlatform.Android) {
	
						// On Android, tilt replaces the Horizontal axis entirely, and the sign is
						// flipped so tilting one way steers the same way as the keys.
						turn = -Input.acceleration.y * turnSpeed * Time.deltaTime;
				}
		
		

		// Keeping the accumulated angle within plus or minus 360 stops it growing without bound.
		// The sign survives the modulo, so -370 becomes -10.
		turnAngle = (turnAngle + turn) % 360;
		// calculate new heading
		Quaternion newRot = Quaternion.FromToRotation(Vector3.up, myNormal);
		// The yaw is applied after the surface tilt, so turning happens around the surface normal
		// and not around world up.
		newRot *= Quaternion.Euler(0, turnAngle, 0);
		


		
		
		//align with terrain normal
		transform.rotation = newRot;

				if (Input.GetKey ("escape")) 
						Application.Quit ();

				applyForce();

		// boostReady lets one boost coroutine run at a time, so boost ends boostTime after it was
		// pressed and a later press is not cut short by an earlier one.
		if (onBoost && boostReady)
			StartCoroutine (boost ());


		}

	public virtual void applyFixedHover() {

		// This snaps straight to the target height in one step. For example, at distance 1.2 with
		// height 2, y rises by 0.8.
		if (distance < distanceToGround) {
			
			float targetPosition = transform.position.y+ (distanceToGround - distance);
			Vector3 targetVector = transform.position;
			targetVector.y = targetPosition;
			transform.position = targetVector;
			
		}
		
		if (distance > distanceToGround) {
			
			float targetPosition = transform.position.y- (distance - distanceToGround);
			Vector3 targetVector = transform.position;
			targetVector.y = targetPosition;
			transform.position = targetVector;
			
		}

		
	}

	public virtual void applySineWaveHover() {

		// The offset is scaled by deltaTime, so the bob per frame stays small. With amplitude 1
		// and deltaTime 0.02, the most it moves is 0.02 units.
		float newPosition = rigidbody.position.y + ((sineWaveAmplitude * Time.deltaTime) * Mathf.Sin( sineWaveFreq * Time.time));
		Vector3 sineWaveVector = rigidbody.position;
		sineWaveVector.y= newPosition;
		rigidbody.position = sineWaveVector;
	}

	public virtual void applyJumpBehaviour() {
		
		//make the vehicle "jump" if distance to ground is too great
		if (jumping)
			rigidbody.AddForce(-myNormal * downForce, ForceMode.Acceleration);
		
		if (distance <= distanceToGround) {
			jumping = false;
		}
	}

	public virtual void applyForceHover() {
	//additional time to hover up.. faster on transition and slower to start
		
		if(!gameStart){
			
			if (distance < distanceToGround) {
				
				targetPosition = rigidbody.position.y + (distanceToGround - distance);
				// The first lift is smoothed with smoothTimeUp. yVelocity is shared with the later
				// damping so motion carries over between the two.
				newPosition = Mathf.SmoothDamp(rigidbody.position.y,targetPosition , ref yVelocity, smoothTimeUp);
				Vector3 targetVector = rigidbody.position;
				targetVector.y = newPosition;
				rigidbody.position = targetVector;
				
				// gameStart only becomes true once the craft is below the hover height, so until
				// then only this branch runs.
				gameStart = true;
			}
		}
		//if first time
		if (gameStart) {
			
			
			
			//if velocity is reaching a stable velocity
			if(rigidbody.velocity.sqrMagnitude > 10){
				
				
				
				if (distance < distanceToGround) {
					
					
					// Using deltaTime as the smooth time makes this a near snap rather than a slow
					// ease.
					float smoothDistance = Mathf.SmoothDamp(rigidbody.position.y,(rigidbody.position.y + (distanceToGround - distance))  , ref yVelocity, Time.deltaTime);
					Vector3 targetVector = rigidbody.position;
					targetVector.y = smoothDistance;
					rigidbody.position = targetVector;
					
					
				}
				
				if (distance > distanceToGround) {
					float smoothDistance = Mathf.SmoothDamp(rigidbody.position.y,(rigidbody.position.y - (distance - distanceToGround))  , ref yVelocity, Time.deltaTime);
					Vector3 targetVector = rigidbody.position;
					targetVector.y = smoothDistance;
					rigidbody.position = targetVector;
					
				}
				
			}
			else{
				float newPosition = rigidbody.position.y + ((sineWaveAmplitude * Time.deltaTime) * Mathf.Sin( sineWaveFreq * Time.time));
				Vector3 sineWaveVector = rigidbody.position;
				sineWaveVector.y= newPosition;
				rigidbody.position = sineWaveVector;
				
				
			}
		}
	}

		public virtual void OnGUI() {

				if (GUI.Button (boostButton, "Boost"))
						onBoost = true;


	}

	/// <summary>
	/// When onBoost is false the coroutine ends at once and does nothing.
	/// </summary>
	public virtual IEnumerator boost(){

				if (onBoost == true) {
						boostReady = false;
						speed = maxSpeed;
					
						yield return new WaitForSeconds (boostTime);
						onBoost = false;
						speed = normalSpeed;
						boostReady = true;
				}

		}

		public virtual void applyForce(){
		
		// This force is relative to the craft, so it pushes along the surface normal, not along
		// world y.
		if (distance < distanceToGround)
				rigidbody.AddRelativeForce(Vector3.up*accelForce*Time.deltaTime);
		
		if (distance > distanceToGround)
				rigidbody.AddRelativeForce(Vector3.down*accelForce*Time.deltaTime);
		
		}

}
