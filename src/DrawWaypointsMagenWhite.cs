/*
 * Draws editor gizmos for a waypoint path: magenta wire spheres sized by the shared static
 * waypointRadius, then white lines joining each transform under this object to the one before it.
 */
using UnityEngine;

[System.Serializable]
public class DrawWaypointsMagenWhite : MonoBehaviour {
	private Transform[] waypointArray;
	private ControlsOfShip SphereRadius;
	
	public virtual void OnDrawGizmos(){
		waypointArray = gameObject.GetComponentsInChildren<Transform>();
		float sphereRadius = CalculateOfPositionsWithColliders.waypointRadius;
		Gizmos.color = Color.magenta;
		
		foreach(Transform child_waypoint in waypointArray) 
			Gizmos.DrawWireSphere(child_waypoint.position, sphereRadius);
		Gizmos.color = Color.white;
		
		for(int i=0; i<waypointArray.Length; i++) {
			var  position = waypointArray[i].position;
			if(i>0) {
				var  previous_position = waypointArray[(i-1)].position;
				Gizmos.DrawLine(previous_position, position);
			}
		}
	}
}
