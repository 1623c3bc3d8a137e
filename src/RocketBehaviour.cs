/*
 * Flies a rocket along the ground, aligned to the surface below it, until it hits something or its
 * time runs out. Each physics step, castRay reads the surface under the rocket and tilts the
 * rocket toward it. applyFixedHover then uses the distance from that ray to hold the rocket at
 * distanceToGround. Finally the rocket moves forward. The surface fields are shared between steps,
 * so after a miss the last hit values stay in use.
 */
using UnityEngine;

public class RocketBehaviour : MonoBehaviour {
	private float speed = 1.5f;
	public GameObject ExplosionPrefab;
	public float distanceToGround = 1;
	public LayerMask layerMask;
	public float smoothAlign = 15;
	public Ray ray;
	public float rayDistance = 1.5f;
	private Vector3 surfaceNormal;
	private Vector3 castedPoint;
	private Vector3 myForward;
	private Quaternion targetRotation;
	private Quaternion rotateTo;
	
	private Vector3 myNormal;
	private float distance;
	private RaycastHit hit;
	private Vector3 relativeSurface;

	/// <summary>
	/// Order matters: the ray must update distance and hit before the hover correction reads them.
	/// </summary>
	void FixedUpdate () {
		castRay();
		applyFixedHover();
		
		// The move is a fixed 1.5 units per physics step, not scaled by time.
		transform.Translate(Vector3.forward * speed);
		// This runs every step. The timer set by the first call removes the rocket about 2 seconds
		// after its first step; later calls cannot extend that.
		Destroy(gameObject, 2);
	}
	
	void OnCollisionEnter(){
		//trigger explosion effect
		Instantiate(ExplosionPrefab, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	void Start () {
		myNormal = transform.up;
	}
	
	/// <summary>
	/// The ray points along -myNormal, the rocket's last aligned up, so it keeps probing toward the
	/// surface it follows.
	/// </summary>
	void castRay () {
		ray = new Ray(transform.position, -myNormal);
		if(Physics.Raycast(ray, out hit, rayDistance, layerMask.value) ){	
			surfaceNormal = hit.normal;
			distance = hit.distance;
			castedPoint = hit.point;
			// Crossing right with the surface normal gives a forward that lies in the surface
			// plane, so the rocket keeps its heading while its pitch follows the ground.
			myForward = Vector3.Cross(transform.right, surfaceNormal);
			targetRotation = Quaternion.LookRotation(myForward, surfaceNormal);
			// With smoothAlign 15 and a 0.02 s step, the rocket turns 0.3 of the way toward the
			// surface rotation per step.
			rotateTo = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smoothAlign);
			
			transform.rotation = rotateTo;
			
			myNormal = transform.up;
		}
	}
	
	/// <summary>
	/// Converts the target into local space, so relativeSurface.y is its height above or below the
	/// rocket.
	/// </summary>
	void hover (Vector3 target, float distanceFrom) {
		relativeSurface = transform.InverseTransformPoint(target);
			if(distance < distanceToGround && rigidbody.velocity.sqrMagnitude < 10 && hit.collider != null) {			
		    	transform.Translate(Vector3.up * (distanceToGround - distance) * Time.deltaTime, Space.Self);
			}
			else{
				transform.Translate (0, relativeSurface.y + distanceFrom, 0, Space.Self);
			}
	}
	
	/// <summary>
	/// For example, with distanceToGround 1 and distance 0.6, a fast rocket (squared speed over 10)
	/// snaps up 0.4. A slower one rises only 0.4 × 0.02 = 0.008 per step.
	/// </summary>
	void applyFixedHover () {
		if(distance < distanceToGround && rigidbody.velocity.sqrMagnitude > 10 && hit.collider != null){
		    	transform.Translate(Vector3.up * (distanceToGround - distance), Space.Self);
			}
		else{
			if(distance < distanceToGround)transform.Translate(Vector3.up * (distanceToGround - distance) * Time.deltaTime, Space.Self);
		}
		
		// Above hover height, the rocket is pulled down by the whole gap, but only while a surface
		// was hit.
		if(distance > distanceToGround && hit.collider != null){
		    	transform.Translate(Vector3.down * (distance - distanceToGround), Space.Self);
			}
	}
}
