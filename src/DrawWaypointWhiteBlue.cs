/*
 * Draws editor gizmos for a waypoint path with a per-component radius: white wire spheres at this
 * object and its children, then blue lines joining consecutive transforms.
 */
using UnityEngine;

[System.Serializable]
public class DrawWaypointWhiteBlue : MonoBehaviour {
	private Transform[] waypointArray;
	public int SphereRadius;
	
	public DrawWaypointWhiteBlue() {
		SphereRadius = 6;
	}
	
	public virtual void Awake(){
		// Keeps this object alive across scene loads.
		Object.DontDestroyOnLoad(this);
	}
	
	public virtual void OnDrawGizmos(){
		waypointArray = gameObject.GetComponentsInChildren<Transform>();
		// The radius is an int, so only whole-unit sizes are possible; the default is 6.
		int sphereRadius = SphereRadius;
		Gizmos.color = Color.white;
		
		foreach(Transform child_waypoint in waypointArray) 
			Gizmos.DrawWireSphere(child_waypoint.position, sphereRadius);
		Gizmos.color = Color.blue;
		
		// Only neighbours are joined: N transforms give N-1 segments and the path is not closed.
		for(int i=0; i<waypointArray.Length; i++) {
			var  position = waypointArray[i].position;
			if(i>0) {
				var  previous_position = waypointArray[(i-1)].position;
				Gizmos.DrawLine(previous_position, position);
			}
		}
	}
}
