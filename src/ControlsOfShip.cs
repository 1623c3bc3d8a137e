/*
 * Drives the player ship: keyboard in the editor, touch flags or tilt on mobile turn the transform
 * in Update and push the Rigidbody in FixedUpdate. Static fields carry state such as race flags,
 * speed values and touch button flags; this class reads normalSpeed, maxSpeed, AndroidTurnSpeed
 * and the pressed flags without setting them. Boost and arrow boost are coroutines that raise
 * flags and widen the camera zoom for boostTime seconds, and Update rebuilds speed from those
 * flags each frame. Collisions drain Energy, energy-floor triggers refill it, and falling below
 * 0.2 during a race disables boost.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControlsOfShip : MonoBehaviour {
	public bool debug;
	public GameObject onScreenFPS;
	public UILabel accelLabel;
	public GameObject onScreenTouchControls;
	public GameObject onScreenAccelControls;
	public UITweener barColor;
	public bool changeColor;
	[System.NonSerialized]
	public static bool firstLap;
	public bool ToggleAutopilot;
	[System.NonSerialized]
	public static bool Autopilot;
	public GameObject ExplosionPrefab;
	public GameObject ExplosionFinish;
	public GameObject RocketPrefab;
	public int indexNumber;
	public AudioClip colpo;
	public GameObject GuiCamera;
	[System.NonSerialized]
	public static float turnSpeed = 80;
	[System.NonSerialized]
	public static float Energy;
	public float debugEnergy;
	public GameObject EnergyField;
	private bool energyIsInfinite;
	public float EnergyDrop = 0.08f;
	private float yVelocity;
	[System.NonSerialized]
	public static float normalSpeed;
	[System.NonSerialized]
	public static float maxSpeed;
	[System.NonSerialized]
	public static float getSpeed;
	public float tempTurnSpeed;
	public float sharpCornering = 1.7f;
	[System.NonSerialized]
	public static float AndroidTurnSpeed;
	public float androidLateralForceMultiplier = 0.8f;
	public float accelerometerMultiplier = 1.7f;
	private float turnAngle;
	[System.NonSerialized]
	public static float lateralForce;
	public float lateralForceMultiplier = 0.8f;
	[System.NonSerialized]
	public static float turn;
	public bool accelerometerControls;
	public bool digitalControls = true;
	[System.NonSerialized]
	public static bool leftPressed;
	[System.NonSerialized]
	public static bool rightPressed;
	[System.NonSerialized]
	public static bool leftBrakePressed;
	[System.NonSerialized]
	public static bool rightBrakePressed;
	[System.NonSerialized]
	public static bool boostPressed;
	private bool leftAccel;
	private bool rightAccel;
	public float boostTime = 2;
	public bool onBoost;
	[System.NonSerialized]
	public static bool boostDeactivated = true;
	[System.NonSerialized]
	public static bool onControls;
	[System.NonSerialized]
	public static bool gameStart;
	[System.NonSerialized]
	public static bool raceEnded;
	private float speed;
	private float audioClipSpeed = 25;
	private float pitch;
	private Transform thisTransform;
	private Rigidbody thisRigidbody;
	public bool mobile;
	public bool editor;
	public int TargetFPS;
	public float normalViewZoom = 60;
	public float normalZoomVel = 7;
	public float viewZoom;
	public float zoomVel;
	private bool boostReady = true;
	public bool onBoostArrow;
	private Vector3 pos1;
	private Vector3 pos2;
	private Vector3 pos3;
	public bool fireOn = true;
	public float templatForceMultiplier;


	public virtual void Awake() {
		// GetInt gives 0 when the key is absent, which SetFramerate treats as 30.
		TargetFPS = PlayerPrefs.GetInt("FPS");
		if(GameStats.showFPS) {
			onScreenFPS.SetActive(true);
			gameObject.GetComponent<FPS>().enabled = true;
		} else {
			onScreenFPS.SetActive(false);
			gameObject.GetComponent<FPS>().enabled = false;
		}
		SetFramerate(TargetFPS);
		onControls = true;
		thisTransform = transform;
		thisRigidbody = rigidbody;
		Time.timeScale = 1;
		speed = normalSpeed;
		getSpeed = normalSpeed;
		gameStart = false;
		raceEnded = false;
		onControls = false;
		Autopilot = false;
		// debug starts the race at once, so it comes after the resets above.
		if(debug) {
			gameStart = true;
			onControls = true;
		}
		boostDeactivated = true;
		firstLap = true;
		// Keeps the screen on during a race.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		viewZoom = normalViewZoom;
		zoomVel = normalZoomVel;
		ExplosionFinish.SetActive(false);
	}

	public virtual void Start() {
		CheckPlatform();
		digitalControls = GameStats.touchInputControls;
		accelerometerControls = GameStats.accelerometerControls;
		if(accelerometerControls) {

			onScreenAccelControls.SetActive(true);
			onScreenTouchControls.SetActive(false);
		} else {
			onScreenAccelControls.SetActive(false);
			onScreenTouchControls.SetActive(true);
		}
		turn = 0;
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		Input.multiTouchEnabled = true;
	}

	public virtual void FixedUpdate() {
		if(!Autopilot && onControls) {
			applyForces();
			applyForcesWithTouch();
			// Tilt steering pushes sideways harder the sharper the turn: turn of 0.5 gives a
			// multiplier of 3.
			applyForcesWithAccelerometer(Mathf.Abs(turn) * 6);
		}
	}

	public virtual void Update() {
		if(debug) {
			if(ToggleAutopilot) {
				Autopilot = true;
			} else {
				Autopilot = false;
			}
			debugEnergy = Energy;
			if(changeColor) {
				firstLap = true;
			}
		}

		if(Autopilot) {
			gameObject.GetComponent<MainPlayerAutoPilotBehaviour>().enabled = true;
		}
		if(!gameStart && !raceEnded) {
			FillEnergy();
		}
		// Holds the current speed magnitude; it sets both the sideways push strength and the
		// engine pitch.
		lateralForce = thisRigidbody.velocity.magnitude;
		calculateEnginePitchSound();
		// Clamped after FillEnergy and the trigger refills so Energy stays within 0 to 1.
		Energy = Mathf.Clamp01(Energy);
		if(!Autopilot && onControls) {
			controls();
			TouchControls();
		}
		// Each frame starts from normalSpeed, so the arrow adds 10 once and the boost sets maxSpeed.
		if(!onBoost || !onBoostArrow) {
			speed = normalSpeed;
		}
		if(onBoostArrow) {
			speed += 10;
		}


		// Boost overrides the arrow's +10 with maxSpeed; energy drains 0.07 per second only off
		// the arrow, so a 2 s boost costs 0.14.
		if(onBoost && onControls) {
			speed = maxSpeed;
			if(!energyIsInfinite && !onBoostArrow) {
				Energy -= 0.07f * Time.deltaTime;
				checkEnergy();
			}
		}
		// smoothTime is zoomVel times deltaTime, e.g. 7 × 0.033 ≈ 0.23 s at 30 FPS.
		if(Camera.main.fieldOfView != viewZoom) {
			FieldCamera(Camera.main.fieldOfView, viewZoom, 0f, zoomVel);
		}
	}

	public virtual void OnSelectionChange(string selectedItemName) {
		switch(selectedItemName) {
			case "Touch":
				digitalControls = true;
				accelerometerControls = false;
				break;
			case "Tilt":
				digitalControls = false;
				accelerometerControls = true;
				break;
		}
		// Kept for the next race, whose Start reads the picks from GameStats.
		GameStats.touchInputControls = digitalControls;
		GameStats.accelerometerControls = accelerometerControls;
	}

	public virtual void FieldCamera(float from, float to, float vel, float vel2) {
		// vel is passed by value to this method, so the damping velocity restarts at 0 every
		// frame.
		Camera.main.fieldOfView = Mathf.SmoothDamp(from, to, ref vel, vel2 * Time.deltaTime);
	}

	public virtual IEnumerator boost() {
		// boostReady blocks a new boost until this one ends; the zoom widens by 25 unless on
		// autopilot.
		boostReady = false;
		onBoost = true;
		if(!Autopilot) {
			viewZoom += 25;
			zoomVel = 2;
		}
		yield return new WaitForSeconds(boostTime);
		onBoost = false;
		boostReady = true;
		viewZoom = normalViewZoom;
		zoomVel = normalZoomVel;
	}

	public virtual IEnumerator boostForArrow() {
		onBoostArrow = true;
		// Widens by 25, or by 15 when a boost has already widened the view; each arrow starts its
		// own coroutine, and the first to finish clears onBoostArrow and resets the zoom.
		if(!onBoost) {
			viewZoom += 25;
			zoomVel = 2;
		} else {
			viewZoom += 15;
			zoomVel = 2;
		}
		yield return new WaitForSeconds(boostTime);
		onBoostArrow = false;
		viewZoom = normalViewZoom;
		zoomVel = normalZoomVel;
	}

	public virtual void OnDeath() {
		onControls = false;
		ExplosionFinish.SetActive(true);
		raceEnded = true;
		// Sent to this object's components; no receiver is not an error.
		gameObject.SendMessage("PauseAfterDeath", SendMessageOptions.DontRequireReceiver);
	}

	public virtual IEnumerator OnFireRocket() {
		// Three rockets side by side, 0.5 units apart and one unit ahead; fireOn blocks refiring
		// for 5 s.
		pos1 = transform.TransformPoint(0.5f,0,+1);
		pos2 = transform.TransformPoint(0,0,+1);
		pos3 = transform.TransformPoint(-0.5f,0,+1);
		Object.Instantiate(RocketPrefab, pos1, thisTransform.rotation);
		Object.Instantiate(RocketPrefab, pos2, thisTransform.rotation);
		Object.Instantiate(RocketPrefab, pos3, thisTransform.rotation);
		fireOn = false;
		yield return new WaitForSeconds(5f);
		fireOn = true;
	}

	public virtual void OnCollisionEnter() {
		if(gameStart) {
			// The hit sound only plays after the start, but energy drops on every collision, by
			// EnergyDrop (0.08 by default).
			audio.PlayOneShot(colpo, 1F);
		}
		GuiCamera.animation.Play();
		dropEnergy();
		checkEnergy();
	}

	public virtual void OnTriggerStay(Collider other) {
		if(other.tag == "energyFloor") {
			// Refills at eight times EnergyDrop per second, 0.64/s by default; boost is re-enabled
			// above 0.2, and only while firstLap is false.
			Energy += EnergyDrop * 8 * Time.deltaTime;
			if(Energy > 0.2f && !firstLap) {
				barColor.Play(true);
				boostDeactivated = false;
			}
			EnergyField.renderer.enabled = true;
		}
	}

	public virtual void OnTriggerEnter(Collider other) {
		if(other.tag == "turboArrow") {
			StartCoroutine(boostForArrow());
		}
	}

	public virtual void OnTriggerExit(Collider other) {
		if(other.tag == "energyFloor") {
			EnergyField.renderer.enabled = false;
		}
	}

	public virtual void dropEnergy() {
		if(!energyIsInfinite) {
			Energy -= EnergyDrop;
		}
	}

	public virtual void checkEnergy() {
		// Uses the same 0.2 threshold at which OnTriggerStay re-enables boost.
		if(Energy < 0.2f && gameStart && !raceEnded) {
			boostDeactivated = true;
			barColor.Play(false);
		}
	}

	public virtual void FillEnergy() {
		// Before the start, energy fills at 0.3 per second, so an empty bar is full in about 3.4
		// s.
		Energy += 0.3f * Time.deltaTime;
	}

	public virtual void controls() {
		if(gameStart) {
			if(editor) {
				// movimenti del veicolo con tastiera, da usare solo per il testing
				turn = (Input.GetAxis("Horizontal") * turnSpeed) * Time.deltaTime;
				if(!boostDeactivated && Input.GetKey("space") && boostReady) {
					StartCoroutine(boost());
				}
				if(Input.GetKey(KeyCode.R) && fireOn) {
					StartCoroutine(OnFireRocket());
				}
				if(Input.GetKeyDown(KeyCode.Z)) {
					// Scales on key press and restores on release, e.g. 80 × 1.7 = 136 degrees per
					// second while Z is held.
					tempTurnSpeed = turnSpeed;
					turnSpeed *= sharpCornering;
				}
				if(Input.GetKeyUp(KeyCode.Z)) {
					turnSpeed = tempTurnSpeed;
				}
			}

			if(mobile && accelerometerControls) {
				turn = (Input.acceleration.x * (AndroidTurnSpeed * accelerometerMultiplier)) * Time.deltaTime;
				// Mathf.Sign returns 1 for 0, so a level device counts as tilting right.
				if(Mathf.Sign(Input.acceleration.x) == 1) {
					rightAccel = true;
					leftAccel = false;
				}
				if(Mathf.Sign(Input.acceleration.x) == -1) {
					rightAccel = false;
					leftAccel = true;
				}
			}

			// Update calls TouchControls after this method, so a touch turn set there is applied
			// on the next frame.
			thisTransform.Rotate(0f, turn, 0f);
		}
	}

	public virtual void applyForces() {
		if(gameStart && editor) {
			if(Input.GetKey("up")) {
				thisRigidbody.AddRelativeForce(Vector3.forward * speed, ForceMode.Force);
			}
			if(Input.GetKey("down")) {
				thisRigidbody.AddRelativeForce(-Vector3.forward * speed, ForceMode.Force);
			}
			if(Input.GetKey("left")) {
				// Acceleration mode ignores mass, unlike the Force-mode pushes on mobile.
				thisRigidbody.AddRelativeForce(Vector3.left * (lateralForce * lateralForceMultiplier), ForceMode.Acceleration);
			}
			if(Input.GetKey("right")) {
				thisRigidbody.AddRelativeForce(Vector3.right * (lateralForce * lateralForceMultiplier), ForceMode.Acceleration);
			}
		}

	}

	public virtual void garbageCollectorRetarder() {
		// Allocates 1024 arrays of 1024 bytes, about 1 MB, then drops the only reference.
		object[] stuff = new object[1024];
		for (int i = 0 ; i < 1024 ; i++){
			stuff[i] = new byte[1024];
		}
		stuff = null;
	}

	public virtual void calculateEnginePitchSound() {
		// At speed 50, pitch is 50 / 25 = 2; the clamp keeps it between 0.5 and 3.
		pitch = lateralForce / audioClipSpeed;
		audio.pitch = Mathf.Clamp(pitch, 0.5f, 3f);
	}

	public virtual void TouchControls() {
		// mobile version
		if(mobile) {
			// Later checks overwrite earlier ones, so a brake beats a plain press and right beats
			// left; brakes add 20 degrees per second.
			if(leftPressed) {
				turn = -AndroidTurnSpeed * Time.deltaTime;
			}
			if(leftBrakePressed) {
				turn = (-AndroidTurnSpeed - 20) * Time.deltaTime;
			}
			if(rightPressed) {
				turn = (AndroidTurnSpeed) * Time.deltaTime;
			}
			if(rightBrakePressed) {
				turn = (AndroidTurnSpeed + 20) * Time.deltaTime;
			}
			if(!leftPressed && !rightPressed && !leftBrakePressed && !rightBrakePressed) {
				turn = 0;
			}
			if(boostPressed && boostReady && !boostDeactivated) {
				StartCoroutine(boost());
			}
		}
	}

	public virtual void applyForcesWithTouch() {
		// mobile version
		if(mobile) {
			// On mobile the ship always thrusts forward; there is no throttle input.
			thisRigidbody.AddRelativeForce(Vector3.forward * speed, ForceMode.Force);
			if(leftPressed) {
				thisRigidbody.AddRelativeForce(Vector3.left * (lateralForce * androidLateralForceMultiplier), ForceMode.Force);
			}
			if(rightPressed) {
				thisRigidbody.AddRelativeForce(Vector3.right * (lateralForce * androidLateralForceMultiplier), ForceMode.Force);
			}
			//--drifting
			if(leftBrakePressed) {
				thisRigidbody.AddRelativeForce(Vector3.left * (lateralForce * androidLateralForceMultiplier), ForceMode.Force);
				// Braking also pushes backward with a quarter of the current speed.
				thisRigidbody.AddRelativeForce(-Vector3.forward * (speed * .25f), ForceMode.Force);
			}
			if(rightBrakePressed) {
				thisRigidbody.AddRelativeForce(Vector3.right * (lateralForce * androidLateralForceMultiplier), ForceMode.Force);
				thisRigidbody.AddRelativeForce(-Vector3.forward * (speed * .25f), ForceMode.Force);
			}
		}
	}

	public virtual void applyForcesWithAccelerometer(float accel) {
		if(mobile) {
			if(leftAccel) {
				thisRigidbody.AddRelativeForce(Vector3.left * (lateralForce * accel), ForceMode.Force);
			}
			if(rightAccel) {
				thisRigidbody.AddRelativeForce(Vector3.right * (lateralForce * accel), ForceMode.Force);
			}
		}
	}

	public virtual void CheckPlatform() {
		// On any other platform both flags keep their inspector values.
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
			editor = true;
			mobile = false;
		}

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			mobile = true;
			editor = false;
		}
	}

	public virtual void SetFramerate(int FPS) {
		// Every case caps deltaTime at 0.04; only 60 changes the target frame rate.
		switch(FPS) {
			case 30: 
				Application.targetFrameRate = 30;
				Time.maximumDeltaTime = 0.04f;
				break;
			case 60: 
				Application.targetFrameRate = 60;
				Time.maximumDeltaTime = 0.04f;
				break;
			default:
				Application.targetFrameRate = 30;
				Time.maximumDeltaTime = 0.04f;
				break;
		}
	}
}
