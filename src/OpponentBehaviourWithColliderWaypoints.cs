using UnityEngine;
using System.Collections;

/// <summary>
/// Rival ship AI. Each rival picks its own speed between minSpeed and maxSpeed, waits for the
/// countdown, then steers at its next waypoint lap after lap. The waypoint gates tell it where it
/// is, and its progress goes into its slot of CalculateOfPositionsWithColliders.positionValues.
/// </summary>
[System.Serializable]
public class OpponentBehaviourWithColliderWaypoints : MonoBehaviour {
	
	public int indexNumber;
	public int lap = 1;
	public int targetwaypoint;
	public float distanceFromStart;
	
	//speed range and boost of every rival, set by ShipGameObjectActivator
	[System.NonSerialized]
	public static float minSpeed = 40;
	[System.NonSerialized]
	public static float maxSpeed = 45;
	[System.NonSerialized]
	public static float maxBoost = 50;
	
	public float lateralForceMultiplier = 1.2f;
	public float speed;
	private float normalSpeed;
	
	public float boostTime = 2;
	public bool onBoost;
	private bool boostReady = true;
	
	private bool gameStart;
	
	Transform[] waypoints;
	private int counter;
	
	float steerMaxAngle = 180f;
	Vector3 relativeTarget;
	float targetAngle;
	/// <summary>
	/// The turn of the last steering step, read by OpponentShipTilt. Static, so all rivals share it.
	/// </summary>
	[System.NonSerialized]
	public static float yAngle;
	float smooth = 0.3f;
	float yVelocity;
	
	Transform thisTransform;
	
	void Awake() { thisTransform = transform; }
	
	void Start () {
		// Each rival gets its own cruise speed within the range of this track and ship.
		normalSpeed = Random.Range(minSpeed, maxSpeed);
		speed = normalSpeed;
		gameStart = false;
		waypoints = WaypointsController.waypoints;
		counter = waypoints.Length;
		targetwaypoint = WaypointsController.startingGate;
	}//END START
	
	void FixedUpdate () {
		if (gameStart) UpdateWithTargetPosition(waypoints[targetwaypoint].position);
	}//END FIXEDUPDATE
	
	void Update() {
		// Rivals wait for the countdown to open the controls, then drive on after the finish.
		if (!gameStart && ControlsOfShip.gameStart) gameStart = true;
		
		if (onBoost && boostReady) StartCoroutine(boost());
	}//END UPDATE
	
	//BOOST WAIT START
	public IEnumerator boost() {
		boostReady = false;
		speed = maxBoost;
		yield return new WaitForSeconds(boostTime);
		onBoost = false;
		boostReady = true;
		speed = normalSpeed;
	}//END BOOST
	
	/// <summary>
	/// Sent by the WaypointGateBehaviour the rival crosses, with that gate's index.
	/// </summary>
	public void SwitchWaypoint(int waypointN) {
		targetwaypoint = waypointN + WaypointsController.gateStep;
		// Progress is the next waypoint plus one full lap per lap count, as for the player.
		distanceFromStart = (targetwaypoint + (counter * lap));
		CalculateOfPositionsWithColliders.positionValues[indexNumber] = distanceFromStart;
		if (targetwaypoint >= waypoints.Length) {
			lap++;
			targetwaypoint = 0;
		}
	}//END SWITCH WAYPOINT
	
	void UpdateWithTargetPosition(Vector3 target) {
		relativeTarget = thisTransform.InverseTransformPoint(target);
		
		// Degrees, positive when the target is to the right.
		targetAngle = Mathf.Atan2(relativeTarget.x, relativeTarget.z);
		targetAngle *= Mathf.Rad2Deg;
		targetAngle = Mathf.Clamp(targetAngle, -steerMaxAngle, steerMaxAngle);
		
		// Damped from zero each step, so yAngle is the turn of this step.
		yAngle = Mathf.SmoothDampAngle(0, targetAngle, ref yVelocity, smooth);
		
		rigidbody.AddRelativeForce(Vector3.forward * speed, ForceMode.Force);
		
		if (Mathf.Abs(targetAngle) > 6)
			rigidbody.AddRelativeForce(new Vector3 (Mathf.Sign(targetAngle), 0, 0) * (speed * lateralForceMultiplier), ForceMode.Force);
		
		if (Mathf.Abs(targetAngle) > 30)
				rigidbody.drag = speed * 0.15f; else
				rigidbody.drag = 1;
		
		thisTransform.Rotate(0, yAngle, 0);
	}//END UPDATE WITH TARGET POSITION
}
