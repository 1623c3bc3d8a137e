/*
 * Logs when touches fall in two 300×200 pixel zones at the bottom corners of the screen; touch
 * positions count from the bottom-left.
 */
using UnityEngine;

public class TouchExperiment : MonoBehaviour {
	
	private Rect touchZoneLeft;
	private Rect touchZoneRight;

	void Start () {
		
		touchZoneLeft = new Rect(0, 0, 300, 200);
		// Rect takes x, y, width and height, so this zone starts 300 px from the right edge.
		touchZoneRight = new Rect(Screen.width - 300, 0, Screen.width, 200);
	}
	
	void Update () {
		foreach (Touch touch in Input.touches)
		{
			// Each touch is checked against both zones, so a touch in both logs twice.
			if (touchZoneLeft.Contains(touch.position)) {
				Debug.Log(" left pressed ");
			}
				
			if (touchZoneRight.Contains(touch.position)) {	
				Debug.Log(" right pressed ");
			}
		}
	}
}
