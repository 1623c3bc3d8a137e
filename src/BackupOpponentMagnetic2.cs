using UnityEngine;
using System.Collections;
using System.Linq;

[System.Serializable]
public class BackupOpponentMagnetic2 : MonoBehaviour {
	
	public int indexNumber;
	private int lap = 1;
	public int positioning;
	
	private int lapRemaining = 3;
	
	//waypoint controller START
	
	private float minSpeed = 45;
	private float maxSpeed = 52;
	public float lateralForceMultiplier = 1.2f;
	private float normalSpeed;
	
	private float maxBoost = 50;	
	
	public float turnSpeed = 60;
	private float distanceToGround = 1;
	
	private Vector3 castedPoint;
	
	public float groundVel = 0.5f;
	
	public bool jumping;
	
	private float downForce = 30;
	
	public float boostTime = 2;
	public bool onBoost;
	
	public LayerMask layerMask;
	
	private float smoothAlign = 8;
	private float smoothUp;
	
	public GameObject waypointContainer;
	
	Transform[] waypoints;
	float waypointRadius;
	
	public bool loop = true;
	
	//Raycast Settings START
	Vector3 targetHeading;
	public int targetwaypoint;
	
	float turn;
	public float smoothSteer = 0.3f;
	//Raycast Settings END
	
	
	
	Vector3 velocity = Vector3.zero;
	
	float previousRotation;
	float rotationMagnitude;
	
	Vector3 next;
	
	private bool gameStart;
	
	private float acceleration = 10;
	
	Vector3 myNormal;
	float turnAngle;
	
	// Each opponent's own ground distance, which its shadow reads too.
	public float distance;
	RaycastHit hit;
	private float speed;
	private bool boostReady = true;
	
	Vector3 surfaceNormal;
	Vector3 myForward;
	Quaternion targetRotation;
	Quaternion rotateTo;
	
	//raycast hover variable
	Ray ray;
	
	float steerMaxAngle = 180f;
	Vector3 relativeTarget;
	float targetAngle;
	public static float yAngle;
	float smooth = 0.3f;
	float yVelocity;
	
	//timer per lap
	int startTime;
	int timeLeft;
	float waypointDifferenzial;
	
	public float audioClipSpeed = 25;
	public float pitch;
	
	public float distanceFromStart;
	
	private int counter;
	
	int startBestLap;
	float rayDistance = 2;
	
	Transform thisTransform;
	
	public bool playerStarted;
	
	
	
	public float distFromNextWaypoint;
	
	
	void Awake() { thisTransform = transform; }
	// Use this for initialization
	void Start () {
		
		waypointRadius = CalculateOfPositionsWithColliders.waypointRadius;
		
		myNormal = thisTransform.up;
		
		// Each opponent gets its own cruise speed between 45 and 52.
		normalSpeed = Random.Range(minSpeed, maxSpeed);
		
		smoothUp = Random.Range(0.3f, 0.6f);
		
		speed = normalSpeed;
		
		gameStart = false;
		
		startTime = 6;
		
		targetwaypoint = 0;
		
		waypointDifferenzial = Random.Range(-2.5f, 2.5f);
		
		// FixedUpdate follows waypoints from the first step on.
		getWaypoints();
	
	}//END START
	
	void FixedUpdate () {
		
		// Progress is the waypoint index plus one full lap of waypoints per lap, as for the player,
		// so waypoint 0 on lap 2 is ahead of waypoint 3 on lap 1.
		distanceFromStart = targetwaypoint + waypoints.Length * lap;
		
		CalculateOfPositionsWithColliders.positionValues[indexNumber] = distanceFromStart;
			
			switchWaypoints();
		
			// Waypoints are switched first, so the heading uses an index already wrapped below
			// waypoints.Length.
			targetHeading = waypoints[targetwaypoint].position;
				
			UpdateWithTargetPosition(targetHeading);
			
			applyJumpBehaviour();
			
	}//END FIXEDUPDATE
	
	void Update() {
		
		if (!gameStart) {
			
			playerStarted = ControlsOfShip.gameStart;
			
			if (playerStarted) gameStart = true;
			
		}
		
		
		
			castRay();
		
			hover(castedPoint, distanceToGround);
		
			// boostReady lets one boost coroutine run at a time, so none ends a later boost early.
			if (onBoost && boostReady) StartCoroutine(boost());
		
	}//END UPDATE
	
	
	
	//Raycast hover method START
	public void castRay() {
		ray = new Ray (thisTransform.position, -myNormal);
		if(Physics.Raycast(ray,out hit, rayDistance, layerMask.value)) {	
		
			surfaceNormal = hit.normal;
			distance = hit.distance;
			castedPoint = hit.point;
			// Crossing the current right with the surface normal gives a forward on the surface
			// plane, so LookRotation keeps the heading while the craft tilts to the track.
			myForward = Vector3.Cross (thisTransform.right, surfaceNormal);
			targetRotation = Quaternion.LookRotation(myForward, surfaceNormal);
			rotateTo = Quaternion.Slerp (thisTransform.rotation, targetRotation,Time.deltaTime * smoothAlign);
			
			thisTransform.rotation = rotateTo;
			
			// myNormal changes only on a hit, so after a miss the next ray still goes along the
			// last known down.
			myNormal = thisTransform.up;
			
		}
	
	}//END CASTRAY
	
	public void applyJumpBehaviour(){
		
			
			// A missed cast leaves no collider in hit, which marks the craft as airborne.
			if(hit.collider == null) jumping = true;
			
			if (jumping) {
				rigidbody.AddForce(Vector3.down * downForce, ForceMode.Force);
			}
			
			if(distance < distanceToGround){
				// Jumping clears only when the ray hits within distanceToGround.
				if (hit.collider != null) jumping = false;
				//torna a terra
			}
			
	}
	//Raycast hover method END
	
	//BOOST WAIT START
	public IEnumerator boost() {
			
			boostReady = false;
			speed = maxBoost;
			
			yield return new WaitForSeconds(boostTime);
			
			onBoost = false;
			
			speed = normalSpeed;
			boostReady = true;

	}//END BOOST NUM ENUMERATOR	
	//BOOST WAIT END
	
	
	//SWITCH WAYPOINTS START
	public void switchWaypoints() {
		
		// waypoints must be filled by getWaypoints before the first FixedUpdate.
		distFromNextWaypoint = Vector3.Distance(thisTransform.position, waypoints[targetwaypoint].position);
		
		if (distFromNextWaypoint <= waypointRadius){
			targetwaypoint++;	
			
			if (targetwaypoint >= waypoints.Length) {
				targetwaypoint = 0;
				lap++;
				
				if (!loop) enabled = false;
			}
		}
	}//END SWITCH WAYPOINTS
	
	public void calculatePos() {
	}
	
	//raycast hover START
	public void applyFixedHover() {
		
		if(distance < distanceToGround){
				if(rigidbody.velocity.sqrMagnitude > 10 && hit.collider != null){
					thisTransform.Translate(Vector3.up * (distanceToGround - distance), Space.Self);
				}
				else if (distance < distanceToGround) thisTransform.Translate (Vector3.up * (distanceToGround - distance) * (Time.deltaTime * smoothUp), Space.Self);
			}
			if(distance > distanceToGround && hit.collider != null) {
				thisTransform.Translate (Vector3.down * (distance - distanceToGround), Space.Self);
			}
			
			if (hit.collider == null) {
				float easedZ = Mathf.Lerp(thisTransform.rotation.z, 0, Time.deltaTime);
				Quaternion eased = thisTransform.rotation;
				eased.z = easedZ;
				thisTransform.rotation = eased;
				jumping = true;
			}
			
	}//end raycast hover
	
	public void getWaypoints() { 
		// The container's own transform comes first; only what it holds are waypoints.
		waypoints = waypointContainer.GetComponentsInChildren<Transform>().Skip(1).ToArray();
	}//END GET WAYPOINTS
	
	
	//steering variable
	
	float GetRotationMagnitude() {
		
		return rotationMagnitude;
	
	}
	
	void UpdateWithTargetPosition(Vector3 target) {
		
		relativeTarget = thisTransform.InverseTransformPoint(target);	
		
		// The signed angle is in degrees, positive when the target is to the right; a local target
		// at (1, 0, 1) gives 45.
		targetAngle = Mathf.Atan2(relativeTarget.x, relativeTarget.z);
		
		targetAngle *= Mathf.Rad2Deg;
		
		targetAngle = Mathf.Clamp(targetAngle, -steerMaxAngle, steerMaxAngle);
		
		yAngle = Mathf.SmoothDampAngle(0, targetAngle, ref yVelocity, smooth);
		
		
		
		if (gameStart) rigidbody.AddRelativeForce(Vector3.forward * speed, ForceMode.Force);
		
		if (Mathf.Abs(targetAngle) > 6)
			rigidbody.AddRelativeForce(new Vector3 (Mathf.Sign(targetAngle), 0, 0) * (speed * lateralForceMultiplier), ForceMode.Force);
		
		// Drag grows on sharp turns: speed 50 gives drag 7.5.
		if (Mathf.Abs(targetAngle) > 30)
				rigidbody.drag = speed * 0.15f; else
				rigidbody.drag = 1;
		
		thisTransform.Rotate(0, yAngle, 0);
		
	}//END UPDATE WITH TARGET POSITION
	
	
	public void AddLap() {
		lap++;
		
		// With lapRemaining 3, thrust stops once lap reaches 3.
		if (lap >= lapRemaining) gameStart = false;
	}
	
	
	void OnBecameInvisible() {
		renderer.enabled = false;
	}
	
	public void StartCrono() {
		
		// The first call only counts; every later call adds a lap.
		if (startBestLap < 2) startBestLap ++;
		
		if (startBestLap >= 2)AddLap();
	}
	
	
	public void calculateEnginePitchSound(){
		
		// 50 units per second over 25 gives pitch 2; the clamp keeps it between 0.5 and 3.
		pitch = rigidbody.velocity.magnitude / audioClipSpeed;
		audio.pitch = Mathf.Clamp(pitch, 0.5f, 3);
		
		positioning = Mathf.Clamp (positioning, 1, 30);
	}
	
	
	
	public void hover (Vector3 target, float distanceFrom) {
		
		Vector3 relativeSurface;
		
		relativeSurface = thisTransform.InverseTransformPoint(target);	
		
		if (!jumping) {
			if(distance < distanceToGround){
				if(rigidbody.velocity.sqrMagnitude < 10 && hit.collider != null){
					thisTransform.Translate(Vector3.up * (distanceToGround - distance) * Time.deltaTime, Space.Self);
					return;
				}
			}
			
			// If the hit point is 1.5 below, this moves down 0.5, leaving the craft distanceFrom
			// above it.
			thisTransform.Translate (0, relativeSurface.y + distanceFrom, 0, Space.Self);
		}
		
	}//END HOVERING	
	
	
}//END BACKUP OPPONENT WPC
