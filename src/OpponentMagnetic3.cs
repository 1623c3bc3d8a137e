/*
 * Drives an AI hover racer through a loop of waypoints. FixedUpdate pushes it along its own
 * forward axis at the current speed and pulls it down while jumping is set. Update casts a ray
 * along the craft's down axis, eases its tilt toward the ground normal, steers the forward toward
 * the next waypoint on the flat plane, advances the waypoint and then sets the hover height. Start
 * must run getWaypoints before the first Update, which indexes waypoints. The boost coroutine
 * swaps speed to maxBoost for boostTime seconds and back.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;

[Serializable]
public class OpponentMagnetic3 : MonoBehaviour 
{
	
	public float minSpeed=5;
	public float maxSpeed =10;
	float normalSpeed;
	public float maxBoost =120;
	public float gravity =100;
	public float turnSpeed =60;
	public float distanceToGround =2;
	public float groundVel = 0.5F;
	public bool jumping;
	public float downForce =20;
	public float  boostTime = 2;
	public bool onBoost;
	
	
	public LayerMask layerMask;
	
	
	public GameObject waypointContainer;
	private Transform[] waypoints ; 
	public float waypointRadius = 1.0F;
	public bool loop = true;
	
	
	private int targetwaypoint;

	private float turn;

	public float smoothSteer = 0.3F;
	
	private Vector3 velocity = Vector3.zero;

	private Vector3 targetHeading;
	private float previousRotation;
	private float rotationMagnitude;
	
	private Vector3 next;
	

	
	bool gameStart;
	float acceleration = 10;
	private Vector3 myNormal; //normal that my vehicle is aligned to
	private float turnAngle;
	private float distance;
	RaycastHit hit;
	float speed;
	bool boostReady = true;
	private Vector3 surfaceNormal;
	Vector3 myForward;
	Quaternion targetRotation;
	Quaternion rotateTo;
	Ray ray;

	
	
	public virtual void Start() {
		myNormal = transform.up;
		// The float overload of Random.Range includes both ends, so with the defaults each racer
		// gets a fixed speed from 5 to 10.
		normalSpeed = UnityEngine.Random.Range(minSpeed,maxSpeed);
		speed = normalSpeed;
		gameStart = false;
		
		targetwaypoint = 0;
		getWaypoints();
	}
	
	
	public virtual void FixedUpdate() {

		// The force is in local space, so thrust follows the craft's tilt on slopes.
		rigidbody.AddRelativeForce(Vector3.forward * speed);
		applyJumpBehaviour ();
		
	}
	
	public virtual void Update() {
		
		
		
		
		targetHeading = waypoints[targetwaypoint].position - transform.position;
		// Dropping the vertical part keeps the target heading flat, so a waypoint above or below
		// does not pitch the nose.
		next = new Vector3(targetHeading.x, 0, targetHeading.z);
		
		ray = new Ray (transform.position, -myNormal);// cast the ray in local space
		
		// Only layerMask layers within 5 units count; on a miss hit has a null collider, which
		// applyFixedHover reads as no ground, while distance keeps its last value.
		if (Physics.Raycast( ray, out hit,5,layerMask.value)) {

			surfaceNormal = hit.normal;
			distance = hit.distance;

			// Crossing right with the normal gives a forward that lies in the surface; on flat
			// ground, right crossed with up gives forward.
			myForward = Vector3.Cross(transform.right, surfaceNormal );
			targetRotation = Quaternion.LookRotation(myForward, surfaceNormal);
			// Moving a deltaTime fraction each frame, about 1/60 of the way at 60 frames per
			// second, makes the tilt ease in rather than snap.
			rotateTo = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime);
			transform.rotation = rotateTo;

			// Reading the normal back from the eased rotation makes the next ray follow the
			// craft's current tilt.
			myNormal = transform.up;
		}
		
		// velocity carries over between frames; smoothSteer is about the time the heading needs to
		// settle on the waypoint.
		transform.forward = Vector3.SmoothDamp (transform.forward, next, ref velocity, smoothSteer);
		
		
		// Coming within waypointRadius moves to the next waypoint; past the last it wraps to 0,
		// and with loop off the component disables, which stops Update and FixedUpdate.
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
		

		
		applyFixedHover ();

		
		// boostReady lets one boost coroutine run at a time, so none ends a later boost early.
		if (onBoost && boostReady) StartCoroutine (boost ());
		
	}
	
	public virtual void applyJumpBehaviour() {
		
		//make the vehicle "jump" if distance to ground is too great
		if (jumping)
			rigidbody.AddForce(-myNormal * downForce, ForceMode.Acceleration);
		
		// Ends the jump once the last measured ground distance is back within hover height.
		if (distance <= distanceToGround ) {
			jumping = false;
		}
	}

	public virtual IEnumerator boost(){
		
		if (onBoost == true) {
			boostReady = false;
			speed = maxBoost;
			
			yield return new WaitForSeconds (boostTime);
			onBoost = false;
			speed = normalSpeed;
			boostReady = true;
		}
		
	}

	/// <summary>
	/// Below hover height and moving faster than about 3.16 units per second (squared speed over
	/// 10), the craft snaps up the whole gap; slower, it rises gap times deltaTime. With
	/// distanceToGround 2 and distance 1.5, a fast craft moves up 0.5 at once.
	/// </summary>
	public virtual void applyFixedHover() {

			if (distance < distanceToGround )
				if(rigidbody.velocity.sqrMagnitude > 10 && hit.collider != null)
						transform.Translate(Vector3.up *(distanceToGround- distance), Space.Self);
				else if (hit.collider != null)
						transform.Translate(Vector3.up *(distanceToGround-distance) * Time.deltaTime, Space.Self);
				
				
				// This check stands apart from the one above, so a craft too high snaps down the
				// whole gap.
				if (distance > distanceToGround && hit.collider != null)
				
						transform.Translate(Vector3.down *(distance -distanceToGround) , Space.Self);
		
		// With no ground under the ray, jumping makes FixedUpdate pull the craft along -myNormal
		// until it lands.
		if (hit.collider == null) {
						// The roll eases toward zero on the same heading and pitch.
						Vector3 angle = transform.eulerAngles;
						transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (angle.x, angle.y, 0), Time.deltaTime);
			
						jumping = true;
				}
		
		}
		
	public virtual void getWaypoints(){
		
		// The container's own transform comes first; only what it holds are waypoints.
		waypoints = waypointContainer.GetComponentsInChildren<Transform>().Skip(1).ToArray();
	}
	
		/// <summary>
		/// Returns last frame's signed yaw change in degrees, from -180 to 180.
		/// </summary>
		public virtual float GetRotationMagnitude(){
			return rotationMagnitude;
		}

	
}
