/*
 * For each touch that begins this frame, casts a ray from this object's camera into the scene and
 * sends OnMouseDown to the object it hits first.
 */
using System;
using UnityEngine;

	[Serializable]
	public class OnTouchDown : MonoBehaviour 
	{

	public virtual void Update() {
		
		RaycastHit hit = new RaycastHit();
		for (int i = 0; i < Input.touchCount; i++) {
			
			if (Input.GetTouch (i).phase == TouchPhase.Began) 
			{
				
				// Construct a ray from the current touch coordinates
				Ray ray = camera.ScreenPointToRay (Input.GetTouch (i).position);
				if (Physics.Raycast (ray, out hit)) {
					
					hit.transform.gameObject.SendMessage ("OnMouseDown");
					// The log shows this object's tag, not the hit object's.
					Debug.Log ("hit"+ gameObject.tag);
				}
			}
		}
	}
}
