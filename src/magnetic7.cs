/*
 * Drives a hovering craft with physics forces, keeps it upright on the surface beneath it, and
 * runs a timed speed boost. Each physics step, the vertical force is applied from the last
 * measured ground distance. A ray then refreshes the surface normal and the distance, and drive
 * forces follow the platform's input. Each frame, Update rebuilds the rotation from that normal
 * and the accumulated turn angle. The boost button, onBoost, boostReady and the boost coroutine
 * share speed, which the drive forces read.
 */
using UnityEngine;
using System.Collections;

public class magnetic7 : MonoBehaviour {
	
	public float normalSpeed = 350;
	public float maxSpeed = 600;
	public float gravity = 1000.0f;		
	public float turnSpeed = 60.0f;	
	public float distanceToGround = 2.0f;
	public float distanceStep = 2.0f;
	public bool fixedHover = true;
	public bool forceHover = false;
	
	/// <summary>
	/// The screen rectangle for the boost button, in GUI coordinates.
	/// </summary>
	public Rect boostButton = new Rect (80,100,100,60);
	
	public float groundVel = 0.5f;
	public bool jumping = false;
	public float downForce = 20;
	public float boostTime = 2;
	public bool onBoost = false;
	public float sineWaveAmplitude = 1;
	public float sineWaveFreq = 5.0f;
	public LayerMask layerMask;
	
	private float targetPosition = 0;
	private float newPosition;
	public float smoothTimeUp = 0.3f;
	public float smoothTimeRunUp = 0.8f;
	private float yVelocity = 0.0f;
	private bool gameStart = false;
	
	private Vector3 myNormal;
	private float turnAngle = 0.0f;
	private float distance;
	private RaycastHit hit;
	private float speed;
	private bool boostReady = true;
	/// <summary>
	/// Ray reach for the ground probe. It also serves as the distance when nothing is hit.
	/// </summary>
	private float rayDistance = 5;
	public float accelForce = 100;
	

	void Start () {
		myNormal = transform.up;
		speed = normalSpeed;
	}
	
	void FixedUpdate() {
		// applyForce runs before the ray, so it acts on the distance measured in the previous
		// step.
		applyForce();
		
	    Ray ray;
	    ray = new Ray(transform.position, -myNormal);
		Debug.DrawRay(transform.position, -myNormal, Color.red);
	    // The ray reaches past the hover height of 2, and the normal eases 2% toward the surface
	    // per 0.02 s step.
	    if(Physics.Raycast(ray, out hit, rayDistance, layerMask.value))
	      	myNormal = Vector3.Lerp(myNormal, hit.normal, Time.deltaTime);
		
		// No ground within reach counts as the ray's length, not the miss's 0, so the craft comes down.
		distance = hit.collider != null ? hit.distance : rayDistance;
		
		// Keyboard drive and torque run only in the Windows editor.
		if(Application.platform == RuntimePlatform.WindowsEditor){
		if(Input.GetKey("up")) rigidbody.AddRelativeForce(Vector3.forward * speed, ForceMode.Force);
		if(Input.GetKey("down")) rigidbody.AddRelativeForce(-Vector3.forward * speed, ForceMode.Force);
		if(Input.GetKey("left")) rigidbody.AddTorque(Vector3.up * -turnSpeed, ForceMode.Force);
		if(Input.GetKey("right")) rigidbody.AddTorque(Vector3.up * turnSpeed, ForceMode.Force);
		}
		
		// On Android, any touch pushes the craft forward at the current speed.
		if(Application.platform == RuntimePlatform.Android && Input.touchCount > 0){
		rigidbody.AddRelativeForce(Vector3.forward * speed, ForceMode.Force);
		}	

	}

	void Update () {
		float turn = Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime;
		
		if(Application.platform == RuntimePlatform.Android){
		// On Android, the device tilt replaces the horizontal axis, with its sign flipped.
		turn = -Input.acceleration.y * turnSpeed * Time.deltaTime;
		}
		
		// C# % keeps the sign, so turning left gives angles from 0 to -360.
		turnAngle = (turnAngle+turn)%360;
		// The yaw is applied after the surface tilt, so the car turns around the surface normal.
		Quaternion turnQuat = Quaternion.FromToRotation(Vector3.up, myNormal) * Quaternion.Euler(0, turnAngle, 0);
		// Rotation is set directly every frame, so any rotation the physics gave the body is
		// replaced.
		transform.rotation = turnQuat;
		
		if(Input.GetKey("escape")) {
			Application.Quit();
		}
		
		// One run at a time: it holds speed at maxSpeed for boostTime seconds, then restores
		// normalSpeed.
		if(onBoost && boostReady) StartCoroutine(boost());
		
	}
	
	void applyFixedHover() {
		if(distance < distanceToGround){
			// Shifts world y by the gap, even though the gap is measured along -myNormal. With
			// distance 1.5 and height 2, the craft rises 0.5.
			float hoverPos = transform.position.y + (distanceToGround - distance);
			Vector3 hoverYPos = transform.position;
			hoverYPos.y = hoverPos;
			transform.position = hoverYPos;
		}
				
		if(distance > distanceToGround){
			float gravityPos = transform.position.y - (distance - distanceToGround);
			Vector3 gravityYPos = transform.position;
			gravityYPos.y = gravityPos;
			transform.position = gravityYPos;
		}
	}
	
	void applySineWaveHover() {
			// Each call moves y by amplitude × deltaTime × sin(freq × time), so the bob
			// accumulates step by step.
			float sinPos = rigidbody.position.y + sineWaveAmplitude * Time.deltaTime * Mathf.Sin (sineWaveFreq * Time.time);	
			Vector3 newPos = rigidbody.position;
			newPos.y = sinPos;
			rigidbody.position = newPos;
	
	}

	void applyJumpBehaviour() {
		if(jumping){
			// While jumping, the craft is pushed toward the surface. The flag clears once it is
			// back within hover height.
			rigidbody.AddForce(-myNormal * downForce, ForceMode.Acceleration);		
		}
		if(distance <= distanceToGround){
			jumping = false;
		}
	}
	
	void applyForceHover() {
		// The first call that finds the craft below hover height makes one smoothed lift and sets
		// gameStart. Later calls use the branch below.
		if(gameStart == false && distance < distanceToGround){
			targetPosition = rigidbody.position.y + (distanceToGround - distance);
			newPosition = Mathf.SmoothDamp(rigidbody.position.y,targetPosition, ref yVelocity, smoothTimeUp);
			Vector3 newPos = rigidbody.position;
			newPos.y = newPosition;
			rigidbody.position = newPos;
			gameStart = true;
		}
		
		if(gameStart == true){
			// A squared speed over 10 means faster than about 3.16 units per second. Faster craft
			// track the height, slower ones bob.
			if(rigidbody.velocity.sqrMagnitude > 10){
					if(distance < distanceToGround){
						// A smooth time of one frame makes the damped move cover most of the gap
						// at once.
						float raisedY = Mathf.SmoothDamp(rigidbody.position.y, rigidbody.position.y + (distanceToGround - distance), ref yVelocity, Time.deltaTime);
						Vector3 raisedPos = rigidbody.position;
						raisedPos.y = raisedY;
						rigidbody.position = raisedPos;
					}
							
					if(distance > distanceToGround){
						float loweredY = Mathf.SmoothDamp(rigidbody.position.y, rigidbody.position.y - (distance - distanceToGround), ref yVelocity, Time.deltaTime);
						Vector3 loweredPos = rigidbody.position;
						loweredPos.y = loweredY;
						rigidbody.position = loweredPos;
					}
			}
			else{
				float sinPos = rigidbody.position.y + sineWaveAmplitude * Time.deltaTime * Mathf.Sin (sineWaveFreq * Time.time);	
			Vector3 newPos = rigidbody.position;
			newPos.y = sinPos;
			rigidbody.position = newPos;
			}
		}
	}

	void OnGUI () {
		
		if(GUI.Button(boostButton,"Boost")) {
			onBoost = true;
		}
	}
	
	 IEnumerator boost () {
    	if(onBoost == true) {
		// boostReady is cleared before the wait, so Update cannot start a second run during it.
		boostReady = false;
		speed = maxSpeed;
		// While waiting, speed stays at maxSpeed, which FixedUpdate applies to the drive forces.
		yield return new WaitForSeconds(boostTime);
		onBoost = false;
		speed = normalSpeed;
		boostReady = true;
    	}
 	}
	
	void applyForce() {
		if(distance < distanceToGround)
			{
			// Scaled by deltaTime: with accelForce 100 and a 0.02 s step, the push is 2. No push
			// is applied when distance equals distanceToGround exactly.
			rigidbody.AddRelativeForce(Vector3.up * accelForce * Time.deltaTime, ForceMode.Force);
			}
			if(distance > distanceToGround){
			rigidbody.AddRelativeForce(Vector3.down * accelForce * Time.deltaTime, ForceMode.Force);
		}
		}
}
