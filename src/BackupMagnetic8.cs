using UnityEngine;
using System.Collections;

[System.Serializable]
public class BackupMagnetic8 : MonoBehaviour {
	public GameObject GameStatsInstance;
	public UITweener PauseWindow;
	//experimental parameters
	[System.NonSerialized]
	public static float waypointRadius = 6;
	public bool debug;
	public bool deactivateGui;
	public GameObject ExplosionPrefab;
	public GameObject RocketPrefab;
	public int indexNumber;
	public AudioClip colpo;
	public GameObject GuiCamera;
	public GameObject EnergyField;
	public UILabel guiTextLap;
	public UILabel guiTextCrono;
	public UILabel guiFastLap;
	public UILabel guiActualPos;
	public UILabel guiTextCountDown;
	public UISlider EnergyMeter;
	public bool energyIsInfinite;
	public float EnergyDrop = 0.1f;
	public bool boostIsManual;
	private float yVelocity;
	public int lap;
	public int lapRemaining = 3;
	public bool endLap;
	public int positioning;
	
	public float normalSpeed = 30;
	public float maxSpeed = 50;
	public float turnSpeed = 80;
	public float tempTurnSpeed;
	public float sharpCornering = 1.5f;
	public float AndroidTurnSpeed = 70;
	private float turnAngle;
	[System.NonSerialized]
	public static float lateralForce;
	public float lateralForceMultiplier = 0.8f;
	[System.NonSerialized]
	public static float turn;
	[System.NonSerialized]
	public static float[] positionValues = new float[15];
	public float rayDistance = 2;
	public bool accelerometerControls;
	public bool digitalControls = true;
	
	public GameObject waypointContainer;
	public Transform[] waypoints;
	public bool loop = true;
	private Vector3 targetHeading;
	public int targetwaypoint;
	public float distanceToGround = 1;
	private Vector3 castedPoint;
	public bool leftPressed;
	public bool rightPressed;
	public bool brakePressed;
	public float groundVel = 0.5f;
	public bool jumping;
	private float downForce=30;
	public float boostTime = 2;
	public bool onBoost;
	private bool boostReady = true;
	private bool manualBoostReady = true;
	public bool boostDeactivated;
	public bool onControls;
	public LayerMask layerMask;
	public float smoothAlign = 0.5f;
	[System.NonSerialized]
	public static bool gameStart;
	private bool raceEnded;
	private float acceleration = 10;
	private Vector3 myNormal;
	[System.NonSerialized]
	public static float distance;
	private RaycastHit hit;
	private float speed;
	private Vector3 surfaceNormal;
	private Vector3 myForward;
	private Quaternion targetRotation;
	private Quaternion rotateTo;
	
	private int countDownTime;
	private int timeLeft;
	private float startTime;
	private float fastestLap;
	private float elapsedTime;
	
	public int cronoMin;
	public int cronoSec;
	public int cronoFraction;
	public int fastLapMin;
	public int fastLapSec;
	public int fastLapFraction;
	private float prevLap;
	
	private bool startCrono;
	private int startBestLap;
	public float audioClipSpeed = 25;
	public float pitch;
	
	private float tempDistanceFromStart;
	public float distanceFromStart;
	private float TrackDistance;
	private int count = 20;
	
	private int i;
	public int counter;
	private Transform thisTransform;
	
	public Vector3 pos1;
	public Vector3 pos2;
	public Vector3 pos3;
	
	public Ray ray;
	public UnityScript.Lang.Array potentialWaypoints;
	public float distFromNextWaypoint;
	public int lengthOfPositionArray;
	private float addendum;
	public int k;
	public int j;
	public float tmp;
	public float pivot;
	
	private Vector3 relativeSurface;
	private Rect touchZoneLeft;
	private Rect touchZoneRight;
	private Rect touchZoneBoost;
	private Rect touchZoneBrake;
	private Touch touch;
	public float androidLateralForceMultiplier = 2;
	
	public void Awake() {
		thisTransform = transform;
		digitalControls = GameStats.touchInputControls;
		accelerometerControls = GameStats.accelerometerControls;
		GameStatsInstance = GameObject.Find("GameState");
	}
	
	public void Start() {
		//usato per leggere la posizione relativa agli avversari
		InvokeRepeating("calculatePosition", 0, 0.3f);
		//resetta l'uso della ram??
		garbageCollectorRetarder();
		//divide lo schermo in 4 zone di click
		touchZoneLeft = new Rect(0, 0, 300, 200);
		touchZoneRight = new Rect(Screen.width - 300, 0, Screen.width, 200);
		touchZoneBoost = new Rect(Screen.width - 300, 200, Screen.width, 400);
		touchZoneBrake = new Rect(0, 200, 300, 400);
		
		//setta il timescale a 1 = tempo normale
		Time.timeScale = 1;
		//assegna la rotazione reale dell mago alla variabile privata del normale
		myNormal = thisTransform.up;
		//assgna alla variabile speed la velocita normale
		speed = normalSpeed;
		//reset dell boolean gameStart e raceEnded
		gameStart = false;
		raceEnded = false;
		//setta il timer a 6
		countDownTime = 6;
		timeLeft = countDownTime;
		//assegna al numero del wayPoint 0       
		targetwaypoint = 0;
		//stoppa lo stato attivo dell'applicazione
		Screen.sleepTimeout = 0;
		
		Input.multiTouchEnabled = true;
		
		lengthOfPositionArray = positionValues.Length;		
		
	}
	
	public void FixedUpdate() {
		if(!deactivateGui)
			displayGui();
		addCounterToDistance();
		positionValues[indexNumber] = distanceFromStart;
		if (!gameStart && !raceEnded)
			FillEnergy();
		// apply forces before raycheck otherwise will fly away!
		if (onControls) {
			applyForces();
			
			applyForcesWithTouch();
			
		}
		applyJumpBehaviour();
		
	}
	
	public void Update() {
		if (!gameStart && !raceEnded)
			doCountdown();
		castRay();
		if (TrackDistance==1)
			counter++;
		lateralForce = rigidbody.velocity.magnitude;
		calculateEnginePitchSound();
		if (onControls) {
			controls();
			getTouchInput();
		}
		if (boostIsManual && onControls == true) {
			if (!energyIsInfinite)
				EnergyMeter.sliderValue -= 0.06f * Time.deltaTime;
			checkEnergy();
			// One coroutine of each boost at a time, so none ends a later boost early.
			if (manualBoostReady)
				StartCoroutine(manualBoost());
			//experimental boost camera behaviour
			FieldCamera(Camera.main.fieldOfView, 78, 0, 2);
		}
		if (onBoost) {
			if (boostReady)
				StartCoroutine(boost());
			//experimental boost camera behaviour
			FieldCamera(Camera.main.fieldOfView, 78, 0, 2);
		}
		hover(castedPoint, distanceToGround);
		
		if (debug)
			Debug.Log(distance);
		
		if (Input.GetKey("escape")) {
			audio.volume=0;
			PauseWindow.Play(true);
			Time.timeScale = 0;
		}
		
	}
	
	public void loadStartMenu() {
		Time.timeScale = 1;
		GameStatsInstance.SendMessage("DestroyGamestat", SendMessageOptions.DontRequireReceiver);
		Application.LoadLevel("StartMenu");
	}
	
	public void cancelMenu() {
		PauseWindow.Toggle();
		audio.volume = 1;
		Time.timeScale = 1;
	}
	
	//serve per calcolare le posizioni, metodo funzionante, una volta allenato commenta
	public void calculatePos() {
		distanceFromStart = (targetwaypoint + 1) * addendum;
	}
	
	public void FieldCamera(float from, float to, float vel, float vel2) {
		Camera.main.fieldOfView = Mathf.SmoothDamp(from, to, ref vel, vel2 * Time.deltaTime);
	}
	
	//experimental behaviour
	//applica un down sulle ruote come fosse una forza di gravita centripeta
	public void applyJumpBehaviour() {
		if (hit.collider == null)
			jumping = true;
		if (jumping)
			rigidbody.AddForce(Vector3.down * downForce, ForceMode.Force);
		
		
		if (distance < distanceToGround && hit.collider != null)
			jumping = false;
	}
	
	public void doCountdown() {
		//riduce di secondo in secondo il timer visualizzato
		timeLeft = (int)(countDownTime - Time.timeSinceLevelLoad);
		//accende il boolean gamestart a inizio gara
		//altrimenti viene applicata una forza all'astronave non dentro la fase di light speed
		if (timeLeft == 0) {           
			gameStart = true;
			onControls = true;
		}
	}
	
	public IEnumerator boost() {
		boostReady = false;
		//assegna la velocita massima
		speed = maxSpeed;
		yield return new WaitForSeconds(boostTime);
		onBoost = false;
		speed = normalSpeed;
		boostReady = true;
		//experimental behaviour
		FieldCamera(Camera.main.fieldOfView, 60, 0, 7);
	}
	
	public void tapBoost() {
		if (!boostDeactivated)
			boostIsManual = true;
	}
	
	public void applyFixedHover() {
		if (!jumping) {
			//ciclo originale
			if (distance < distanceToGround)
				if (rigidbody.velocity.sqrMagnitude > 10 && hit.collider != null) {
					thisTransform.Translate(Vector3.up * (distanceToGround - distance), Space.World);
				}
				else {
						if (distance < distanceToGround)
							thisTransform.Translate(Vector3.up * (distanceToGround - distance) * Time.deltaTime, Space.World);
					}
			if (distance > distanceToGround && hit.collider != null)
				thisTransform.Translate(Vector3.down * (distance - distanceToGround), Space.World);
		}
	}
	
	public void OnDeath() {
		onControls = false;
		Instantiate(ExplosionPrefab, thisTransform.position, thisTransform.rotation);
		raceEnded = true;
	}
	
#if UNITY_ANDROID
#else
	//nuova porzione x creare fuoco in parallelo
	public void OnFireRocket() {
		pos1 = transform.TransformPoint(0.5f, 0, 1);
		pos2 = transform.TransformPoint(0, 0, 1);
		pos3 = transform.TransformPoint(-0.5f, 0, 1);
		
		Instantiate(RocketPrefab, pos1, thisTransform.rotation);
		Instantiate(RocketPrefab, pos2, thisTransform.rotation);
		Instantiate(RocketPrefab, pos3, thisTransform.rotation);
	}
#endif
	
	public void AddLap() {
		lap++;
		if (lap >= lapRemaining) {
			CancelInvoke();
			lap = lapRemaining;
			gameStart = false;
			raceEnded = true;
			onControls = false;
		}
		if (lap < 0)
			guiTextLap.text = "Lap" + " " + '0' + "/" + lapRemaining.ToString("0");
		if (lap >= 0)
			guiTextLap.text = "Lap" + " " + lap.ToString("0") + "/" + lapRemaining.ToString("0");
	}
	
	public void cronofastestLap() {
		startTime = Time.time;
	}
	
	public void OnCollisionEnter() {
		if (gameStart)
			audio.PlayOneShot(colpo, 1);
		GuiCamera.animation.Play();
		dropEnergy();
		checkEnergy();
		if (EnergyMeter.sliderValue == 0 && gameStart)
			OnDeath();
	}
	
	public void OnTriggerEnter(Collider other) {
		if (other.tag == "energyFloor") {
			EnergyField.renderer.enabled = true;
		}
	}
	
	public void OnTriggerStay(Collider other) {
		if (other.tag == "energyFloor") {
			EnergyMeter.sliderValue += EnergyDrop * 4 * Time.deltaTime;
			if (EnergyMeter.sliderValue > 0.2f)
				boostDeactivated = false;
		}
		
	}
	
	public void OnTriggerExit(Collider other) {
		if (other.tag == "energyFloor") {
			EnergyField.renderer.enabled = false;
		}
	}
	
	public void dropEnergy() {
		if (!energyIsInfinite)
			EnergyMeter.sliderValue -= EnergyDrop;
	}
	
	public void checkEnergy() {
		if (EnergyMeter.sliderValue < 0.2f && gameStart && !raceEnded) {
			boostDeactivated = true;
			boostIsManual = false;
		}
	}
	
	public IEnumerator manualBoost() {
		manualBoostReady = false;
		//assegna la velocita massima
		speed = maxSpeed;
		yield return new WaitForSeconds(boostTime);
		boostIsManual = false;
		speed = normalSpeed;
		manualBoostReady = true;
		//experimental behaviour
		FieldCamera(Camera.main.fieldOfView, 60, 0, 7);
	}
	
	public void FillEnergy() {
		EnergyMeter.sliderValue += 0.3f * Time.deltaTime;
	}
	
	public void castRay() {
		ray = new Ray(thisTransform.position, -myNormal);
		
		if (Physics.Raycast(ray, out hit, rayDistance, layerMask.value)) {
			surfaceNormal = hit.normal;
			distance = hit.distance;
			TrackDistance = hit.textureCoord.y;
			castedPoint = hit.point;
			myForward = Vector3.Cross(thisTransform.right, surfaceNormal);
			targetRotation = Quaternion.LookRotation(myForward, surfaceNormal);
			rotateTo = Quaternion.Slerp(thisTransform.rotation, targetRotation, Time.deltaTime * smoothAlign);
			
			thisTransform.rotation = rotateTo;
			myNormal = thisTransform.up;
		}
		
	}
	
	public void controls() {
		if (gameStart) {
			if (startCrono) {
				elapsedTime = Time.time - startTime;
			}
			cronoMin = (int)(elapsedTime / 60f);
			cronoSec = ((int)elapsedTime % 60);
			cronoFraction = (int)(elapsedTime * 10 % 10);
			
			
			if (Application.platform == RuntimePlatform.OSXEditor) {
				turn = (Input.GetAxis("Horizontal") * turnSpeed) * Time.deltaTime;
				
#if UNITY_ANDROID
#else
				if (!boostDeactivated && Input.GetKey("space")) {
					boostIsManual = true;
				}
				
				if (Input.GetKey("r")) {
					OnFireRocket();
				}
#endif
				
				if (Input.GetKeyDown("z")) {
					tempTurnSpeed = turnSpeed;
					turnSpeed *= sharpCornering;
				}
				
				if (Input.GetKeyUp("z"))
					turnSpeed = tempTurnSpeed;
			}
			
			if (Application.platform == RuntimePlatform.Android && accelerometerControls)
				turn = (-Input.acceleration.y * (AndroidTurnSpeed * 1.5f)) * Time.deltaTime;
			thisTransform.Rotate(0, turn, 0);
			
		}
		
	}
	
	public void applyForces() {
		if (Application.platform == RuntimePlatform.OSXEditor && gameStart) {
			if (Input.GetKey("up")) {
				rigidbody.AddRelativeForce(Vector3.forward * speed, ForceMode.Force);
			}
			if (Input.GetKey("down")) {
				rigidbody.AddRelativeForce(-Vector3.forward * speed, ForceMode.Force);
			}
			
			if (Input.GetKey("left")) {
				rigidbody.AddRelativeForce(Vector3.left * (lateralForce * lateralForceMultiplier), ForceMode.Acceleration);
			}
			
			if (Input.GetKey("right")) {
				rigidbody.AddRelativeForce(Vector3.right * (lateralForce * lateralForceMultiplier), ForceMode.Acceleration);
			}
		}
	}
	
	public void getWaypoints() {
		potentialWaypoints = waypointContainer.GetComponentsInChildren(typeof(Transform));
		waypoints = (Transform[])potentialWaypoints.ToBuiltin(typeof(Transform));
	}
	
	public void switchWaypoints() {
		distFromNextWaypoint = Vector3.Distance(thisTransform.position, waypoints[targetwaypoint].position);
		if (distFromNextWaypoint <= waypointRadius) {
			targetwaypoint++;
			if (targetwaypoint >= waypoints.Length) {
				targetwaypoint = 0;
				if (!loop) {
					this.enabled = false;
				}
			}
		}
	}
	
	public void StartCrono() {
		startCrono = true;
		cronofastestLap();
		startBestLap++;
		
		if (startBestLap == 2) {
			fastestLap = elapsedTime;
			fastLapMin = (int)(fastestLap / 60f);
			fastLapSec = ((int)fastestLap % 60);
			fastLapFraction = (int)(fastestLap * 10 % 10);
		}
		
		if (startBestLap >= 2) {
			prevLap = elapsedTime;
			if (prevLap < fastestLap)
				fastestLap = prevLap;
			AddLap();
			fastLapMin = (int)(fastestLap / 60f);
			fastLapSec = ((int)fastestLap % 60);
			fastLapFraction = (int)(fastestLap * 10 % 10);
			// Held at 2, so the first-lap branch above runs only once and later laps are compared.
			startBestLap = 2;
		}
		guiFastLap.text = "BEST LAP :" + " ";
		guiFastLap.text += string.Format("{0:00}'{1:00}''{2:00}", fastLapMin, fastLapSec, fastLapFraction);
		
	}
	
	public void calculatePosition() {
		tempDistanceFromStart = distanceFromStart;
		QuickSort(positionValues, 0, positionValues.Length - 1);
		//tempDistanceFromStart assegna il valore della actual distanceFromStart
		
		
		for (i = 0; i < lengthOfPositionArray; i++){
			if (positionValues[i] == tempDistanceFromStart)
				positioning = i + 1; 
			
		}
	}
	
	public void addCounterToDistance() {
		addendum = 10000 * counter;
		distanceFromStart = Mathf.Round(TrackDistance * 10000) + addendum;
	}
	
	public void QuickSort(float[] arr, int left, int right) {
		k = left;
		j = right;
		pivot = arr[(int)(Mathf.Round((left + right) * 0.5f))];
		while (k <= j) {
			while (arr[k] > pivot)
				k += 1;
			while (arr[j] < pivot)
				j -= 1;
			if (k <= j) {
				tmp = arr[k];
				arr[k] = arr[j];
				arr[j] = tmp;
				k += 1;
				j -= 1;
			}
		}
		if (left < j)
			QuickSort(arr, left, j);
		if (k < right)
			QuickSort(arr, k, right);
		
	}
	
	public void garbageCollectorRetarder() {
		object[] waste = new object[1024];
		for (int i = 0; i < 1024; i++) {
			waste[i] = new byte[1024];
		}
		waste = null;
		
	}
	
	public void calculateEnginePitchSound() {
		pitch = lateralForce / audioClipSpeed;
		audio.pitch = Mathf.Clamp(pitch, 0.5f, 3);
	}
	
	public void displayGui() {
		guiActualPos.text = positioning.ToString("00");
		guiTextCrono.text = string.Format("{0:00}'{1:00}''{2:00}", cronoMin, cronoSec, cronoFraction);
		guiFastLap.text = string.Format("{0:00}'{1:00}''{2:00}", fastLapMin, fastLapSec, fastLapFraction);
	}
	
	public void hover(Vector3 target, float distanceFrom) {
		relativeSurface = thisTransform.InverseTransformPoint(target);
		if (!jumping) {    
			
			if (distance < distanceToGround && rigidbody.velocity.sqrMagnitude < 10 && hit.collider != null) {
				thisTransform.Translate(Vector3.up * (distanceToGround - distance) * Time.deltaTime, Space.World);
			}
			else
				thisTransform.Translate(0, relativeSurface.y + distanceFrom, 0, Space.World);
		}
		
	}
	
	public void getTouchInput() {
		if (Application.platform == RuntimePlatform.Android) {
			var length = Input.touchCount;
			for (int i = 0; i < length; i++) {
				if (touchZoneLeft.Contains(Input.touches[i].position) && !rightPressed) {
					if (Input.touches[i].phase == TouchPhase.Began) {
						if (digitalControls == true)
							turn = -AndroidTurnSpeed * Time.deltaTime;
						leftPressed = true;
					}
					
					if (Input.touches[i].phase == TouchPhase.Ended) {
						if (digitalControls == true)
							turn = 0;
						leftPressed = false;
					}
				}
				
				if (touchZoneRight.Contains(Input.touches[i].position) && !leftPressed) {
					if (Input.touches[i].phase == TouchPhase.Began) {
						if (digitalControls == true)
							turn = AndroidTurnSpeed * Time.deltaTime;
						rightPressed = true;
					}
					
					if (Input.touches[i].phase == TouchPhase.Ended) {
						if (digitalControls == true)
							turn = 0;
						rightPressed = false;
					}
				}
				
				if (touchZoneBoost.Contains(Input.touches[i].position))
					tapBoost();
				
				if (touchZoneBrake.Contains(Input.touches[i].position)) {
					if (Input.touches[i].phase == TouchPhase.Began) {
						brakePressed = true;
					}
					if (Input.touches[i].phase == TouchPhase.Ended) {
						brakePressed = false;
					}
				}
			}
			// A finger that slides off its zone ends outside it, so once no finger is left
			// nothing stays pressed.
			if (length == 0) {
				if (digitalControls == true && (leftPressed || rightPressed))
					turn = 0;
				leftPressed = rightPressed = brakePressed = false;
			}
		}
		
	}
	
	public void applyForcesWithTouch() {
		if (Application.platform == RuntimePlatform.Android) {
			rigidbody.AddRelativeForce(Vector3.forward * speed);
			if (leftPressed) {
				rigidbody.AddRelativeForce(Vector3.left * (lateralForce * androidLateralForceMultiplier));
			}
			
			if (rightPressed) {
				rigidbody.AddRelativeForce(Vector3.right * (lateralForce * androidLateralForceMultiplier));
			}
			
			if (brakePressed) {
				rigidbody.AddRelativeForce(-Vector3.forward * speed);
			}
		}
	}
}
