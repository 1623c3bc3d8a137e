using System;
using System.Linq;
using UnityEngine;
using System.Collections;

	[Serializable]
	public class OpponentMagnetic : MonoBehaviour 
			{
		float normalSpeed;
		public float maxSpeed = 50;
		public float turnSpeed = 80;
		public float distanceToGround = 0.1F;
		public bool jumping;
		public float boostTime = 2;
		public bool onBoost;
		public float sineWaveAmplitude = 0.05F;
		public float sineWaveFreq = 2.4F;
		public float downForce = 20;

		float targetPosition;
		public float smoothTimeUp = 0.1F;
		float yVelocity;
		bool gameStart;
		private Vector3 myNormal; //normal that my vehicle is aligned to
		private float distance;
		RaycastHit hit;
		float speed;
		bool boostReady = true;



	public float smoothSteer = 0.3F;
	
	private Vector3 velocity = Vector3.zero;

private Vector3 targetHeading;

		
		public GameObject waypointContainer;
		private Transform[] waypoints ; 
		public float waypointRadius = 1.0F;
		public bool loop = true;
		public bool faceHeading = true;
		private int targetwaypoint;
		
		private bool useRigidbody;
		private float previousRotation;
		private float rotationMagnitude;

		private Vector3 next;

		public LayerMask layerMask;
		public virtual void Start() {
			
			myNormal = transform.up;
			// The int overload of Random.Range excludes its upper bound, so speed is 15 to 19 in
			// whole numbers.
			normalSpeed = UnityEngine.Random.Range(15,20);
			
			speed = normalSpeed;
			gameStart = false;
			previousRotation = transform.eulerAngles.y;
			targetwaypoint = 0;
			// getWaypoints leaves out the container's own transform, so waypoint 0 is its first child.
			getWaypoints();
		}


		public virtual void FixedUpdate() {

			rigidbody.AddRelativeForce(Vector3.forward * speed);

		}
		public virtual void Update() {

					

				
				Ray ray = new Ray (transform.position, -myNormal);// cast the ray in local space
		
				// The ray reaches 5 units and is filtered by layerMask. On a miss, distance keeps
				// its last value.
				if (Physics.Raycast( ray, out hit,5,layerMask.value)) {
						// if it hit something...
						myNormal = Vector3.Lerp(myNormal, hit.normal, Time.deltaTime);
						distance = hit.distance;
				}


		
		targetHeading = waypoints[targetwaypoint].position - transform.position;
		
		
		
		// On each frame we check the angle measured in degree of the CPU heading.
		float angle = Vector3.Angle(transform.forward, targetHeading);
		
		// The heading is flattened to the world XZ plane, so waypoint height does not pitch the
		// craft.
		next = new Vector3(targetHeading.x, 0, targetHeading.z);
		



		
		// The turn from up to normal is put on top of the current rotation, which keeps the
		// current yaw. The SmoothDamp below then turns the heading toward the waypoint.
		Quaternion newRot = Quaternion.FromToRotation(transform.up, myNormal) * transform.rotation;
		transform.rotation =  newRot;
		
		// velocity persists across frames and is what makes the damping smooth. Resetting it would
		// cause a jerk.
		transform.forward = Vector3.SmoothDamp (transform.forward, next, ref velocity, smoothSteer);

		// Looking at position plus forward keeps the current forward, with the top kept toward
		// the surface normal.
		if (faceHeading)
			transform.LookAt(transform.position + transform.forward, myNormal);
		
		
		// When a waypoint is reached the index wraps to zero. With loop off, the component
		// disables itself and stops both steering and hover.
		if ( Vector3.Distance(transform.position, waypoints[targetwaypoint].position) <= waypointRadius )
		{
			targetwaypoint ++;
			
			if (targetwaypoint >= waypoints.Length )
			{
				targetwaypoint = 0;
				
				if (!loop) enabled = false;
			}
		}
		// The shortest signed difference, so crossing 0 or 360 degrees gives no jump of about ±360.
		rotationMagnitude = Mathf.DeltaAngle(previousRotation, transform.eulerAngles.y);
		previousRotation = transform.eulerAngles.y;

		

		// Hover runs in Update on the rigidbody position, while thrust runs in FixedUpdate.
		applyFixedHover ();

		
		// boostReady lets one boost coroutine run at a time, so none ends a later boost early.
		if (onBoost && boostReady) StartCoroutine (boost ());
		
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
			
			
			// Unlike the player version, the first call sets gameStart on any distance.
			targetPosition = rigidbody.position.y + (distanceToGround - distance);
			float newPosition = Mathf.SmoothDamp(rigidbody.position.y,targetPosition , ref yVelocity, smoothTimeUp);
			
			
			
			Vector3 targetVector = rigidbody.position;
			targetVector.y = newPosition;
			rigidbody.position = targetVector;
			
			gameStart = true;
		}
		//if first time
		if (gameStart) {
			
			
			
			//if velocity is reaching a stable velocity
			if(rigidbody.velocity.sqrMagnitude > 10){
				
				
				
				if (distance < distanceToGround) {
					
					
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


	
	public virtual float GetRotationMagnitude(){
		return rotationMagnitude;
	}

		public virtual void getWaypoints(){
		
		// The container's own transform comes first; only what it holds are waypoints.
		waypoints = waypointContainer.GetComponentsInChildren<Transform>().Skip(1).ToArray();
	}
	

		public virtual void applyFixedHover() {
		
		if (distance < distanceToGround) {
			
			float targetPosition = rigidbody.position.y+ (distanceToGround - distance);
			Vector3 targetVector = rigidbody.position;
			targetVector.y = targetPosition;
			rigidbody.position = targetVector;
			
			
			
		}
		
		if (distance > distanceToGround) {
			
			float targetPosition = rigidbody.position.y- (distance - distanceToGround);
			Vector3 targetVector = rigidbody.position;
			targetVector.y = targetPosition;
			rigidbody.position = targetVector;
			
		}
		
		
	}
}
