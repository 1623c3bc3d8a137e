/*
 * Rolls the opponent ship around its local z axis in proportion to the shared steering angle,
 * smoothing toward the target roll.
 */
using UnityEngine;

[System.Serializable]
public class OpponentShipTilt: MonoBehaviour {
			float maxAngle= -20f;//20º max degree for ship tilt
	
			private float smooth= 0.2f;
			private float yVelocity;
			private float inputAngle;
			float steerAngle;
			float clampedAngle;
			private Transform thisTransform;

			public virtual void Awake() {
				thisTransform = transform;
			}

			public virtual void Update () {
				steerAngle= OpponentBehaviourWithColliderWaypoints.yAngle;
				// With maxAngle -20, the ±1.5 clamp caps the roll at 30 degrees, and positive
				// steering rolls negative.
				clampedAngle= Mathf.Clamp (steerAngle, -1.5f, 1.5f);
				inputAngle= clampedAngle * maxAngle;
				thisTransform.localEulerAngles= new Vector3(thisTransform.localEulerAngles.x, thisTransform.localEulerAngles.y, Mathf.SmoothDampAngle(thisTransform.localEulerAngles.z, inputAngle, ref yVelocity, smooth));
			}
}
