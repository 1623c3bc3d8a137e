/*
 * Tracks one car's race progress and turns it into a race position. SwitchWaypoint receives the
 * index of a passed waypoint, advances the static targetwaypoint, stores a progress score in this
 * car's slot of the static positionValues array and updates the static wrongWay flag, which Update
 * mirrors onto the wrong-way GUI. After a 5 s delay, CalculatePosition runs every 0.3 s, sorting a
 * copy of all scores to find this car's rank.
 */
using UnityEngine;

[System.Serializable]
public class CalculateOfPositionsWithColliders : MonoBehaviour {
	
	public int indexNumber;
	public GameObject guiWrongWay;
	public int lap;
	[System.NonSerialized]
	public static int positioning;
	private Transform[] waypoints;
	[System.NonSerialized]
	public static int targetwaypoint;
	[System.NonSerialized]
	public static float[] positionValues;
	private float tempDistanceFromStart;
	public float distanceFromStart;
	private int i;
	private Transform thisTransform;
	private int lengthOfPositionArray;
	private int counter;
	private int nextWayP;
	private int prevWayP;
	[System.NonSerialized]
	public static bool wrongWay;
	[System.NonSerialized]
	public static float waypointRadius = 6;


	public virtual void Awake() {
		guiWrongWay.SetActive(false);
		thisTransform = transform;
		lap = 1;
		positioning = 0;
		// Fifteen slots, so indexNumber must be below 15; slots no car writes stay 0 and sort
		// last.
		positionValues = new float[15];
	}

	public virtual void Start() {
		InvokeRepeating("CalculatePosition", 5, 0.3f);
		if(WaypointsController.waypoints != null) {
			waypoints = WaypointsController.waypoints;
			counter = waypoints.Length;
		} else {
			Debug.Log("Waypoints missing!!");
			return;
		}
		targetwaypoint = WaypointsController.startingGate;
		lengthOfPositionArray = positionValues.Length;
	}

	public virtual void Update() {
		if(wrongWay) {
			guiWrongWay.SetActive(true);
		} else {
			guiWrongWay.SetActive(false);
		}
	}

	public virtual void SwitchWaypoint(int waypointN) {
		targetwaypoint = waypointN + WaypointsController.gateStep;
		// Each lap is worth counter waypoints, so later laps always outscore earlier ones: with 20
		// waypoints, lap 2 and target 5 give 5 + 40 = 45.
		distanceFromStart = (targetwaypoint + (counter * lap));
		positionValues[indexNumber] = distanceFromStart;
		CheckWrongWay(waypointN);
		// The wrap happens after the score is stored, so the recorded value still uses the old
		// lap.
		if(targetwaypoint >= waypoints.Length) {
			lap++;
			targetwaypoint = 0;
		}
	}

	public virtual void CheckWrongWay(int waypointN) {
		nextWayP = waypointN;
		if(nextWayP != 0) {
				// prevWayP holds the last index minus one, so passing 3 then 2 flags wrong way,
				// while repeating 3 does not; index 0 skips the check.
				if(nextWayP <= prevWayP) {
					wrongWay = true;
				} else {
					wrongWay = false;
				}
		}
		prevWayP = nextWayP - 1;
	}

	public virtual void CalculatePosition() {
		tempDistanceFromStart = distanceFromStart;
		// Sorts a copy descending, so index 0 holds the leader and position is index plus one,
		// while every car keeps writing its own slot of positionValues.
		float[] sortedValues = (float[])positionValues.Clone();
		QuickSort(sortedValues, 0, sortedValues.Length - 1);
		for(i=0; i<lengthOfPositionArray; i++) {
			// On tied scores the loop keeps the last match, so two cars tied at the top both read
			// position 2.
			if(sortedValues[i] == tempDistanceFromStart) {
				positioning = i+1;
			}
		}
	}

	/// <summary>
	/// Partitions with &gt; and &lt;, so the range left..right ends up sorted in place in
	/// descending order.
	/// </summary>
	public virtual void QuickSort(float[] arr, int left, int right) {
	    int k = left;
	    int j = right;
	    float tmp;
	    float pivot = arr[(int)Mathf.Round((left + right) * .5f)];
	    while (k <= j) {
	        while (arr[k] > pivot) k++;
	        while (arr[j] < pivot) j--;
	        if (k <= j) {
	            tmp = arr[k];
	            arr[k] = arr[j];
	            arr[j] = tmp;
	            k++; j--;
	        }
	    }
	    if (left < j) QuickSort(arr, left, j);
	    if (k < right) QuickSort(arr, k, right);
	}

	public virtual void FinishRace() {
		CancelInvoke("CalculatePosition");
		Camera.main.audio.volume = 0.25f;
	}
}
