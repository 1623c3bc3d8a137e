/*
 * While autopilot is on, each physics step steers the ship toward the waypoint whose index
 * CalculateOfPositionsWithColliders supplies: it pushes the rigidbody forward and sideways and
 * turns the transform by a smoothed bearing. Start copies the waypoint array and the speed from
 * other classes, so those must be filled first. Update runs a boost coroutine while onBoost is
 * set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainPlayerAutoPilotBehaviour: MonoBehaviour {
			
			int targetwaypoint;
			public float lateralForceMultiplier= 1.2f;
			float speed;
			float normalSpeed;
			float maxBoost= 50;//speed boost
			public float boostTime= 2;//boost time
			bool onBoost;
			Transform[] waypoints;
			float waypointRadius;
			bool loop= true;
			Vector3 targetHeading;
	
			float turn;
			private Vector3 velocity= Vector3.zero;
			Vector3 next;
	
			private float steerMaxAngle= 180f;
			[System.NonSerialized]
			public static float yAngle;
			private Vector3 relativeTarget;
			private float targetAngle;
	
			private float smooth= 0.15f;
			private float yVelocity;
	
			private Transform thisTransform;

			public virtual void Awake() {
				thisTransform = transform;
			}
			public virtual void Start () {
				waypoints= WaypointsController.waypoints;
				waypointRadius= CalculateOfPositionsWithColliders.waypointRadius;
		
				speed= ControlsOfShip.getSpeed;
				// Kept so the boost coroutine can restore the speed after maxBoost expires.
				normalSpeed= speed;
			}
	
			public virtual void FixedUpdate () {
				if (ControlsOfShip.Autopilot)
				{
				targetwaypoint= CalculateOfPositionsWithColliders.targetwaypoint;
				targetHeading= waypoints[targetwaypoint].position; //takes the vector3 of the waypoint
				UpdateWithTargetPosition(targetHeading);//apply the vector3 to rigidb to actually move the ship
				}
			}

			public virtual void Update () {
				if (ControlsOfShip.Autopilot && onBoost)
					StartCoroutine(boost());
			}
	
			 public virtual IEnumerator boost () {//boost
		 
				speed= maxBoost;
				yield return new WaitForSeconds(boostTime);
				onBoost= false;
				speed= normalSpeed;
			}
	
			// Move at target object, steer at target speed
			public virtual void UpdateWithTargetPosition(Vector3 target) {
		
				relativeTarget= thisTransform.InverseTransformPoint(target);
				// Atan2(x, z) in local space gives the signed bearing from the ship's nose:
				// straight ahead is 0, directly right is 90, directly left is -90.
				targetAngle = Mathf.Atan2(relativeTarget.x, relativeTarget.z);
				targetAngle *= Mathf.Rad2Deg;
				targetAngle = Mathf.Clamp(targetAngle, -steerMaxAngle, steerMaxAngle);
		
				// yAngle is static so other scripts can read the latest turn step.
				yAngle= Mathf.SmoothDampAngle(0, targetAngle, ref yVelocity, smooth);
				rigidbody.AddRelativeForce(Vector3.forward * speed, ForceMode.Force);  
		
				// For example, a 10 degree bearing at speed 20 adds a rightward push of 24.
				if(Mathf.Abs(targetAngle) > 6)//lateral force if turn more than a threshold
					rigidbody.AddRelativeForce(new Vector3(Mathf.Sign(targetAngle), 0,0) * (speed * lateralForceMultiplier), ForceMode.Force);  
		
				if (Mathf.Abs(targetAngle) > 30)	
					rigidbody.drag = speed * 0.15f; //on sharp turns drag scales with speed
		
				else
					rigidbody.drag= 1;

				// Applied as an increment each step, not as an absolute heading.
				thisTransform.Rotate(0, yAngle, 0);
			}
}
