/*
 * Camera follower: while time runs and the race is on, Update yaws the camera by a smoothed copy
 * of the ship's turn input, then LateUpdate moves it behind and above the target and eases its
 * rotation toward the target's. resetCamAngle and the turn smoothing share yVelocity as their
 * damping velocity.
 */
using UnityEngine;

[System.Serializable]
public class FollowPlayer : MonoBehaviour {
	public bool debugLog;
	public float speed = 1;
	public Transform target;
	private Transform thisTransform;
	public float distance = 1;
	public float smoothDistance = 1;
	public float height = 0.4f;
	Vector3 myForward;
	private Vector3 relativeTarget;
	private Quaternion targetRotation;
	private Quaternion rotateTo;
	public float smooth = 0.2f;
	private float yVelocity;
	public float smoothAlign = 5;
	public float targetAngle;
	public float turn;
	public float turn2;

	
	// Use this for initialization
	public virtual void Awake () {
		thisTransform = transform;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Time.timeScale!=0 && ControlsOfShip.raceEnded==false)
		smoothDumpCamera();
		if(debugLog)angleOf();
	}
	
	public virtual void LateUpdate() {
		if(!target)
			return;
		relativeTarget = transform.InverseTransformPoint(target.position);
		// Moving by the target's local offset puts the camera on the target. The height and
		// distance terms then shift it along its own axes: with the defaults, 0.4 up and 1 back.
		thisTransform.Translate(relativeTarget.x, relativeTarget.y + height, relativeTarget.z - distance, Space.Self);
		// The blend factor is deltaTime times speed, so at 60 fps with speed 1 each frame closes
		// about 1/60 of the remaining rotation.
		thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, target.rotation,Time.deltaTime * speed); 
	}


	public virtual void resetCamAngle() {
		targetAngle = target.transform.eulerAngles.y;
		// SmoothDampAngle takes the short way across the 0/360 wrap.
		var angle = Mathf.SmoothDampAngle(thisTransform.eulerAngles.y, targetAngle, ref yVelocity, smooth);
		var eulerAngles = thisTransform.eulerAngles;
		eulerAngles.y = angle;
		thisTransform.eulerAngles = eulerAngles;
	}
	/// <summary>
	/// The damped turn is added as a yaw step every frame, so a held turn keeps the camera
	/// rotating.
	/// </summary>
	public virtual void smoothDumpCamera() {
		//collect the player's turn
		turn2 = ControlsOfShip.turn;
		
		//smooth it
		turn = Mathf.SmoothDamp(turn, turn2, ref yVelocity, smooth);
		//apply it to the camera
		thisTransform.Rotate(0,turn,0);
	}


	public virtual void angleOf() {
		var v = target.eulerAngles;
		var v2 = transform.eulerAngles;
		// Raw euler angles run from 0 to 360, so this difference can fall outside -180 to 180.
		Debug.Log((v-v2).y);
	}
}
