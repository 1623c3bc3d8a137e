/*
 * Scales an exhaust flare from the static ControlsOfShip.lateralForce divided by ScaleFactor,
 * clamped to [min, max], with Y flattened to zero.
 */
using UnityEngine;

[System.Serializable]
public class ExaustFlareBehaviours : MonoBehaviour {
	public float ScaleFactor;
	public float min;
	public float max;
	private float flareScale;
	
	public ExaustFlareBehaviours() {
		ScaleFactor = 200;
		min = 0.09f;
		max = 0.25f;
	}
	
	public virtual void Update(){
		flareScale = ControlsOfShip.lateralForce / ScaleFactor;
		// Example: lateralForce 30 gives 0.15; 100 gives 0.5, clamped to the default max of 0.25.
		flareScale = Mathf.Clamp(flareScale, min, max);
		transform.localScale = new Vector3(flareScale, 0, flareScale);
	}
}
