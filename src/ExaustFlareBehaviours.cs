using UnityEngine;

[System.Serializable]
public class ExaustFlareBehaviours : MonoBehaviour {
	public float ScaleFactor;
	public float min;
	public float max;
	private float cacca;
	
	public ExaustFlareBehaviours() {
		ScaleFactor = 200;
		min = 0.09f;
		max = 0.25f;
	}
	
	public virtual void Update(){
		// Follows the static lateral force, not speed: with a factor of 200, a force of 30 gives
		// 0.15.
		cacca = ControlsOfShip.lateralForce / ScaleFactor;
		cacca = Mathf.Clamp(cacca, min, max);
		transform.localScale = new Vector3(cacca, 0, cacca);
	}
}
