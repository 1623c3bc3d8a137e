/*
 * Scrolls the main texture along V; at the default 0.25 it moves one full texture every 4 seconds.
 */
using UnityEngine;

[System.Serializable]
public class EnergyFieldEffect : MonoBehaviour {
	public float scrollSpeed;
	
	public EnergyFieldEffect() {
		scrollSpeed = 0.25f;
	}
	
	public virtual void Update(){
		var  offset = Time.time * -scrollSpeed;
		renderer.material.mainTextureOffset = new Vector2(0, offset);
	}
}
