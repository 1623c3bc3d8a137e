/*
 * Drives a player ship as a Unity component, reading keyboard input in the editor or touch and
 * tilt input on mobile. Update reads input and turns the transform by the shared turn value, while
 * FixedUpdate pushes the rigidbody with forces scaled by the current speed. A shared static Energy
 * gauge, clamped to 0..1, fills before the race starts and on energy floors, and drains on hits
 * and during a manual boost. Below 0.2 during the race, boosting is switched off. Boost coroutines
 * raise speed to maxSpeed for boostTime seconds. Awake resets the static race flags, and Start's
 * CheckPlatform decides which input path runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BackupControlOfShip : MonoBehaviour
{

    public bool debug = false;

    /// <summary>
    /// Tween on the energy bar, played forward when energy recovers above 0.2 and backward when
    /// checkEnergy disables boost.
    /// </summary>
    public UITweener barColor;
    /// <summary>
    /// Static, so it is shared across instances and set from outside this class; it also gates
    /// manual boosting in Update and the forward bar tween.
    /// </summary>
    [System.NonSerialized]
    public static bool switchBarColor;

    public bool ToggleAutopilot;
    [System.NonSerialized]
    public static bool Autopilot;
    public GameObject ExplosionPrefab;
    public GameObject ExplosionFinish;
    public GameObject RocketPrefab;
    public int indexNumber;
    public AudioClip colpo;
    public GameObject GuiCamera;
    /// <summary>
    /// Shared energy level; Update clamps it to 0..1 each frame, so a fill from a trigger may
    /// briefly exceed 1 until the next clamp.
    /// </summary>
    [System.NonSerialized]
    public static float Energy;
    public float debugEnergy;


    public GameObject EnergyField;
    bool energyIsInfinite = false;

    /// <summary>
    /// Energy lost per hit; on an energy floor the gain is six times this per second, so the
    /// default 0.08 gives 0.48 per second.
    /// </summary>
    public float EnergyDrop = 0.08f;

    public bool boostIsManual = false;

    float yVelocity = 0.0f;

    /// <summary>
    /// Not assigned in this class, so it must be set before Awake copies it into speed.
    /// </summary>
    [System.NonSerialized]
    public static float normalSpeed;

    [System.NonSerialized]
    public static float maxSpeed;
    [System.NonSerialized]
    public static float getSpeed;

	public float tempTurnSpeed;
	public	float sharpCornering = 1.7f;
	
	/// <summary>
	/// Degrees per second for editor steering; being static, the Z-key sharp-cornering change
	/// applies to every instance.
	/// </summary>
	[System.NonSerialized]
	public static float turnSpeed = 80;
	[System.NonSerialized]
	public static float AndroidTurnSpeed;
	public	float accelerometerMultiplier = 1.7f;
	float turnAngle;
	
	/// <summary>
	/// Holds the rigidbody's speed each frame, so side forces and engine pitch grow with how fast
	/// the ship moves.
	/// </summary>
	[System.NonSerialized]
    public static float lateralForce;
    public float lateralForceMultiplier = 0.8f;
	

	
	/// <summary>
	/// Degrees rotated per Update; touch input sets it once when a press begins and holds it until
	/// the press ends.
	/// </summary>
	[System.NonSerialized]
    public static float turn;  
    public bool accelerometerControls = false;
    public bool digitalControls = true;
    bool leftPressed;
    bool rightPressed;
    bool brakePressed; 
    bool leftAccel;
    bool rightAccel;
    public float boostTime = 2;
    /// <summary>
    /// Set from outside this class; while true, Update starts the timed boost coroutine.
    /// </summary>
    public bool onBoost = false;
    bool boostReady = true;
    bool manualBoostReady = true;
    public bool boostDeactivated = false;
	
	[System.NonSerialized]
    public static bool onControls = false;
    
	[System.NonSerialized]
    public static bool gameStart = false;
    
	[System.NonSerialized]
    public static bool raceEnded = false;

    float speed;
    float audioClipSpeed = 25;
    float pitch;
    Transform thisTransform;
    Rigidbody thisRigidbody;

    public bool mobile = false;
    public bool editor = false;
    public int TargetFPS;



    Vector3 pos1;
    Vector3 pos2;
    Vector3 pos3;

    public bool fireOn = true;


    public float templatForceMultiplier;


    /// <summary>
    /// Screen rects with the origin at the bottom left: left and right steering along the bottom
    /// 30% at each outer quarter of width, with brake and boost zones above them.
    /// </summary>
    Rect touchZoneLeft;
    Rect touchZoneRight;
    Rect touchZoneBoost;
    Rect touchZoneBrake;


    Touch touch;

    public float androidLateralForceMultiplier = 0.8f;




    public void Awake()
    {
        // GetInt returns 0 when the key is missing, which SetFramerate treats like any unknown
        // value.
        TargetFPS = PlayerPrefs.GetInt("FPS");
        SetFramerate(TargetFPS);

        onControls = true;

        thisTransform = transform;
        thisRigidbody = rigidbody;

        digitalControls = GameStats.touchInputControls;
        accelerometerControls = GameStats.accelerometerControls;

        // Normal time is needed for physics and for the WaitForSeconds timers in the boost and
        // rocket coroutines.
        Time.timeScale = 1;
        // Every boost coroutine also restores speed to normalSpeed, so this value is the baseline
        // thrust.
        speed = normalSpeed;
        getSpeed = normalSpeed;
        gameStart = false;
        raceEnded = false;
        onControls = false;
        Autopilot = false;

        // debug starts the race at once, so it comes after the resets above.
        if (debug)
            gameStart = onControls = true;

        // Keeps the screen awake during tilt play, where no touches would otherwise count as
        // activity.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        ExplosionFinish.SetActive(false);
    }

    public void Start()
    {
       // Must run before any input is read, because editor and mobile decide which control path
       // works.
       CheckPlatform();

        turn = 0;

        iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        iPhoneKeyboard.autorotateToLandscapeRight = false;
        iPhoneKeyboard.autorotateToLandscapeLeft = false;

        touchZoneLeft = new Rect(0, 0, Screen.width * 0.25f, Screen.height * 0.3f);
        touchZoneRight = new Rect(Screen.width - Screen.width * 0.25f, 0, Screen.width, Screen.height * 0.3f);
        touchZoneBoost = new Rect(Screen.width - Screen.width * 0.25f, Screen.height * 0.3f, Screen.width, Screen.height * 0.6f);
        touchZoneBrake = new Rect(0, Screen.height * 0.3f, Screen.width * 0.25f, Screen.height * 0.6f);

        Input.multiTouchEnabled = true;
    }



    public void FixedUpdate()
    {
        // Only one of the two force methods acts on the editor and on mobile, because
        // CheckPlatform makes the flags exclusive there.
        if (!Autopilot && onControls)
        {
            applyForces();
            applyForcesWithTouch();
        }
    }


    public void Update()
    {

        if (debug)
        {
            if (ToggleAutopilot)
                Autopilot = true;
            else
                Autopilot = false;

            debugEnergy = Energy;
        }


        // Before the start, energy fills at 0.3 per second, so an empty gauge is full in about 3.3
        // seconds.
        if (!gameStart && !raceEnded)
            FillEnergy();

        // For example, 20 m/s with lateralForceMultiplier 0.8 gives a side acceleration of 16 in
        // the editor.
        lateralForce = thisRigidbody.velocity.magnitude;

        calculateEnginePitchSound();

        Energy = Mathf.Clamp01(Energy);


        if (!Autopilot && onControls)
        {
         // controls runs before getTouchInput, so a turn value set by a new touch is applied on
         // the next frame.
         controls();
         getTouchInput();

        }


        // Drains a fixed 0.08 per second while the manual boost is held; tapBoost keeps setting
        // boostIsManual each frame a finger rests in the boost zone.
        if (boostIsManual && onControls && switchBarColor)
        {
            if (!energyIsInfinite)
                Energy = Energy - 0.08f * Time.deltaTime;
            checkEnergy();
            // One coroutine of each boost at a time, so none ends a later boost early.
            if (manualBoostReady)
                StartCoroutine(manualBoost());
            FieldCamera(Camera.main.fieldOfView, 78, 0, 2);
        }



        if (onBoost)
        {
            if (boostReady)
                StartCoroutine(boost());
            if (!Autopilot)
                FieldCamera(Camera.main.fieldOfView, 78, 0, 2);
        }
    }


    public void OnSelectionChange(string selectedItemName)
    {
        switch (selectedItemName)
        {
            case "Touch":
                digitalControls = true;
                accelerometerControls = false;
                break;
            case "Tilt":
                digitalControls = false;
                accelerometerControls = true;
                break;
        }
    }

    /// <summary>
    /// Each call eases the main camera FOV toward the target once, with a smoothing time of vel2
    /// frames of deltaTime; calling it every frame gives the gradual zoom.
    /// </summary>
    public void FieldCamera(float from, float to, float vel, float vel2)
    {
        Camera.main.fieldOfView = Mathf.SmoothDamp(from, to, ref vel, vel2 * Time.deltaTime);
    }

    public IEnumerator boost()
    {
        boostReady = false;
        // Timed boost: maxSpeed for boostTime seconds, then the normal speed returns and the FOV
        // begins easing back toward 60.
        speed = maxSpeed;
        yield return new WaitForSeconds(boostTime);
        speed = normalSpeed;
        onBoost = false;
        boostReady = true;
        FieldCamera(Camera.main.fieldOfView, 60, 0, 7);

    }

    public void tapBoost()
    {
        // Ignored while low energy has switched boosting off; the energy floor switches it back
        // on.
        if (!boostDeactivated)
            boostIsManual = true;
    }

    public void OnDeath()
    {
        onControls = false;
        ExplosionFinish.SetActive(true);
        raceEnded = true;
        // Tells other components on this GameObject about the death; no error if none handles it.
        gameObject.SendMessage("PauseAfterDeath", SendMessageOptions.DontRequireReceiver);
    }

    public IEnumerator OnFireRocket()
    {

        // Three launch points one unit ahead of the ship, at local x offsets 0.5, 0 and -0.5, so
        // the rockets fire side by side.
        pos1 = transform.TransformPoint(0.5f, 0, 1);
        pos2 = transform.TransformPoint(0, 0, 1);
        pos3 = transform.TransformPoint(-0.5f, 0, 1);

        Instantiate(RocketPrefab, pos1, thisTransform.rotation);
        Instantiate(RocketPrefab, pos2, thisTransform.rotation);
        Instantiate(RocketPrefab, pos3, thisTransform.rotation);


        // Blocks the R key in controls for 5 seconds after each salvo.
        fireOn = false;
        yield return new WaitForSeconds(5);
        fireOn = true;
    }

    public void OnCollisionEnter()
    {

        // Before the race starts, hits are silent, but they still shake the GUI camera and cost
        // energy.
        if (gameStart)
        audio.PlayOneShot(colpo, 1.0f);

        GuiCamera.animation.Play();

        dropEnergy();
        checkEnergy();
    }


    public void OnTriggerStay(Collider other)
    {

        if (other.tag == "energyFloor")
        {

            Energy += EnergyDrop * 6 * Time.deltaTime;

            // Recovering above 0.2 undoes what checkEnergy did at the same threshold, turning
            // boost back on.
            if (Energy > 0.2f)
            {
                boostDeactivated = false;
                if (switchBarColor)
                    barColor.Play(true);
            }

            EnergyField.renderer.enabled = true;
        }




    }

    public void OnTriggerExit(Collider other)
    {

        if (other.tag == "energyFloor")
        {
            EnergyField.renderer.enabled = false;
        }

    }


    public void dropEnergy()
    {
        if (!energyIsInfinite)
            Energy -= EnergyDrop;
    }

    public void checkEnergy()
    {

        // For example, 0.25 minus one 0.08 hit leaves 0.17, which ends any manual boost and blocks
        // new ones; before the start or after the race this never happens.
        if (Energy < 0.2f && gameStart && !raceEnded)
        {
            boostDeactivated = true;
            boostIsManual = false;
            barColor.Play(false);
        }
    }

    public IEnumerator manualBoost()
    {
        // Same timing as boost; it ends by clearing boostIsManual, which Update or tapBoost may
        // set again to start another round.
        manualBoostReady = false;
        speed = maxSpeed;
        yield return new WaitForSeconds(boostTime);
        speed = normalSpeed;
        boostIsManual = false;
        manualBoostReady = true;
        FieldCamera(Camera.main.fieldOfView, 60, 0, 7);
    }


    public void FillEnergy()
    {
        Energy = Energy + 0.3f * Time.deltaTime;
    }


    public void controls()
    {
        if (gameStart)
        {

            if (editor)
            {

                turn = (Input.GetAxis("Horizontal") * turnSpeed) * Time.deltaTime;

                if (!boostDeactivated)
                {
                    if (Input.GetKey("space")) 
                    boostIsManual = true;
                }

                if (Input.GetKey(KeyCode.R))
                {
                    if (fireOn)
                        StartCoroutine(OnFireRocket());
                }

                if (Input.GetKeyDown (KeyCode.Z)) {
					// The turn speed is saved on key press and restored on release, so holding Z
					// multiplies turning by sharpCornering: 80 becomes 136 at the default 1.7.
					tempTurnSpeed = turnSpeed;
					turnSpeed = turnSpeed * sharpCornering;
				}
				
				if (Input.GetKeyUp (KeyCode.Z)) {
				turnSpeed = tempTurnSpeed;
				}
            }
            if (mobile && accelerometerControls)
            {

                     // Tilt steering: with acceleration.y at -0.5, AndroidTurnSpeed 100 and
                     // multiplier 1.7, the ship turns about 85 degrees per second to the right.
                     turn = -Input.acceleration.y * (AndroidTurnSpeed*accelerometerMultiplier) * Time.deltaTime;
                  


                // Unity's Mathf.Sign returns 1 for zero, so a level device counts as a left tilt;
                // applyForcesWithAccelerometer reads these flags.
                if (Mathf.Sign(Input.acceleration.y) == -1.0f)
                {
                    rightAccel = true;
                    leftAccel = false;
                }

                if (Mathf.Sign(Input.acceleration.y) == 1.0f)
                {

                    rightAccel = false;
                    leftAccel = true;
                }



            }

            // Runs in the editor and in tilt mode each frame; in touch mode it keeps reusing the
            // turn value set when the press began.
            thisTransform.Rotate(0, turn, 0);
        }
    }



    public void applyForces()
    {
        if (gameStart && editor)
        {
            if (Input.GetKey("up"))
                thisRigidbody.AddRelativeForce(Vector3.forward * speed);

            if (Input.GetKey("down"))
                thisRigidbody.AddRelativeForce(-Vector3.forward * speed);


            if (Input.GetKey("left"))
                thisRigidbody.AddRelativeForce(Vector3.left * (lateralForce * lateralForceMultiplier), ForceMode.Acceleration);

            if (Input.GetKey("right"))
                thisRigidbody.AddRelativeForce(Vector3.right * (lateralForce * lateralForceMultiplier), ForceMode.Acceleration);




        }
    }


    public void garbageCollectorRetarder()
    {
        object[] megaArray = new object[1024];
        for (int i = 0; i < 1024; i++)
            megaArray[i] = new byte[1024];
        megaArray = null;
    }

    public void calculateEnginePitchSound()
    {
        pitch = (lateralForce / audioClipSpeed);
        audio.pitch = Mathf.Clamp(pitch, 0.5f, 3.0f);

    }


    public void getTouchInput()
    {
        if (mobile)
        {
            for (int i = 0; i < Input.touches.Length; i++)
            {


                if (touchZoneLeft.Contains(Input.touches[i].position))
                {
    
                    // A new press on one side is ignored while the other side is held, so turn
                    // always follows one steering press.
                    if (!rightPressed)
                    {
                        if (Input.touches[i].phase == TouchPhase.Began)
                        {   
                            if(digitalControls)
                            turn = -AndroidTurnSpeed * Time.deltaTime;
							leftPressed = true;
                        }
                        if (Input.touches[i].phase == TouchPhase.Ended)
                        {
						  if(digitalControls)
                          turn = 0;
						  leftPressed = false;
                        }
                    }

                }

                if (touchZoneRight.Contains(Input.touches[i].position))
                {
							
                    if (!leftPressed)
                    {
                        if (Input.touches[i].phase == TouchPhase.Began)
                        {
							if(digitalControls)
							turn = AndroidTurnSpeed * Time.deltaTime;
							rightPressed = true;
                        }
                        if (Input.touches[i].phase == TouchPhase.Ended)
                        {
							 if(digitalControls)
							 turn = 0;
							 rightPressed = false;
						}
                    }
                    
                }
					


                if (touchZoneBoost.Contains(Input.touches[i].position))
                {
                    // Called on every phase, so resting a finger here counts as holding boost.
                    tapBoost();

                }

                if (touchZoneBrake.Contains(Input.touches[i].position))
                {

                    if (Input.touches[i].phase == TouchPhase.Began)
                    {
                        brakePressed = true;

                    }
                    if (Input.touches[i].phase == TouchPhase.Ended)
                    {

                        brakePressed = false;
                    }


                }


            }

            // A finger that slides off its zone ends outside it, so once no finger is left
            // nothing stays pressed.
            if (Input.touches.Length == 0)
            {
                if (digitalControls && (leftPressed || rightPressed))
                    turn = 0;
                leftPressed = rightPressed = brakePressed = false;
            }

        }
    }

    public void applyForcesWithTouch()
    {

        if (mobile)
        {
            // On mobile, forward thrust runs every physics step while controls are on; braking
            // pushes back with the same force, cancelling it.
            thisRigidbody.AddRelativeForce(Vector3.forward * speed);

    
            if (leftPressed)
                    thisRigidbody.AddRelativeForce(Vector3.left * (lateralForce * androidLateralForceMultiplier), ForceMode.Force);

      
            if (rightPressed)
                    thisRigidbody.AddRelativeForce(Vector3.right * (lateralForce * androidLateralForceMultiplier), ForceMode.Force);

            if (brakePressed)
                thisRigidbody.AddRelativeForce(-Vector3.forward * speed);
        }


    }


    public void applyForcesWithAccelerometer(float accel)
    {
        if (mobile)
        {
            if (leftAccel)
                thisRigidbody.AddRelativeForce(Vector3.left * (lateralForce * accel));

            if (rightAccel)
                thisRigidbody.AddRelativeForce(Vector3.right * (lateralForce * accel));
        }

    }

    public void CheckPlatform()
    {
        // On other platforms both flags keep their inspector values.
        if (Application.platform == RuntimePlatform.WindowsEditor
            || Application.platform == RuntimePlatform.OSXEditor)
        {


            editor = true;
            mobile = false;
        }

        if (Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.IPhonePlayer)
        {

            mobile = true;
            editor = false;

        }
    }

    public void SetFramerate(int FPS)
    {
        switch (FPS)
        {
            case 30:
                    Application.targetFrameRate = 30;
                    Time.maximumDeltaTime = 0.033333f;
                break;
            case 60:
                    // At 60 FPS the maximum delta is 0.06 seconds; 30 or any other value gives 30
                    // FPS with about one frame, 0.0333 seconds, as the maximum.
                    Application.targetFrameRate = 60;
                    Time.maximumDeltaTime = 0.06f;
                break;
            default:
                    Application.targetFrameRate = 30;
                    Time.maximumDeltaTime = 0.033333f;
                break;
        }
    }
}
