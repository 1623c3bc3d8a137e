/*
 * Scales an exhaust flare by the opponent ship's speed divided by ScaleFactor, clamped to
 * 0.09–0.25 on X and Z, with Y flattened to zero.
 */
using UnityEngine;

[System.Serializable]
public class ExaustFlareBehaviourOpp : MonoBehaviour {
	public float ScaleFactor;
	private OpponentBehaviourWithColliderWaypoints opponentShip;
	private float flareScale;
	
	public ExaustFlareBehaviourOpp() {
		ScaleFactor = 100;
	}
	
	public virtual void Start(){
		// Looked up once by name; with no object named OpponentPrefab, Find returns null and this
		// call throws.
		opponentShip = GameObject.Find("OpponentPrefab").GetComponent<OpponentBehaviourWithColliderWaypoints>();
	}
	
	public virtual void Update(){
		flareScale = opponentShip.rigidbody.velocity.magnitude / ScaleFactor;
		// Example: speed 15 gives 0.15; speed 50 gives 0.5, clamped to 0.25.
		flareScale = Mathf.Clamp(flareScale, 0.09f, 0.25f);
		transform.localScale = new Vector3(flareScale, 0, flareScale);
	}
}
