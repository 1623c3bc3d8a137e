/*
 * Each frame after movement, rolls the object about its local z axis toward an angle from
 * accelerometer tilt, the turn input or the autopilot, easing the change over time.
 */
using UnityEngine;

[System.Serializable]
public class ShipTilt : MonoBehaviour
{

	float maxAngle = -20;
	float smooth = 0.15f;
	/// <summary>
	/// Kept across frames because SmoothDampAngle reads and updates it through ref.
	/// </summary>
	float yVelocity = 0.0f;
	float inputAngle;
	
	Transform thisTransform;

	public void Awake()
	{
		thisTransform = transform;
	}


	public void LateUpdate()
	{
		if (!ControlsOfShip.Autopilot) {
			if (GameStats.accelerometerControls) {
				inputAngle = Input.acceleration.x * 4;
				inputAngle *= maxAngle;
			} else {
				inputAngle = ControlsOfShip.turn;
				inputAngle *= maxAngle;
			}
		} else {
			inputAngle = MainPlayerAutoPilotBehaviour.yAngle;
			// Clamping to ±1.5 caps the autopilot roll at 30 degrees either way, since 1.5 × -20 =
			// -30.
			inputAngle = Mathf.Clamp(inputAngle,-1.5f,1.5f);
			inputAngle *= maxAngle;
		}

		float angle = Mathf.SmoothDampAngle(
                               thisTransform.localEulerAngles.z,
                               inputAngle,
                               ref yVelocity,
                               smooth);
		
		Vector3 localEulerAngles = thisTransform.localEulerAngles;
		localEulerAngles.z = angle;
		thisTransform.localEulerAngles = localEulerAngles;

	}
}
