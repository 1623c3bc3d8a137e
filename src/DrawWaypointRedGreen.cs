/*
 * Draws editor gizmos for a waypoint path: red wire spheres, sized by the shared static
 * waypointRadius, at every transform under this object, then green lines linking those transforms
 * in array order.
 */
using UnityEngine;

[System.Serializable]
public class DrawWaypointRedGreen : MonoBehaviour {
	private Transform[] waypointArray;
	private ControlsOfShip SphereRadius;
	
	public virtual void OnDrawGizmos(){
		// Fetched on every draw, so moved or added waypoints show at once; the array also holds
		// this object's own transform.
		waypointArray = gameObject.GetComponentsInChildren<Transform>();
		float sphereRadius = CalculateOfPositionsWithColliders.waypointRadius;
		Gizmos.color = Color.red;
		
		foreach(Transform child_waypoint in waypointArray) 
			Gizmos.DrawWireSphere(child_waypoint.position, sphereRadius);
		Gizmos.color = Color.green;
		
		for(int i=0; i<waypointArray.Length; i++) {
			var  position = waypointArray[i].position;
			if(i>0) {
				var  previous_position = waypointArray[(i-1)].position;
				Gizmos.DrawLine(previous_position, position);
			}
		}
	}
}
