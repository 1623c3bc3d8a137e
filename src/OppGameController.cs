/*
 * Holds static race state that any script can reach without a reference: arrays of 20 entries for
 * per-racer values, plus single tuning values every racer reads. The class has no methods and only
 * holds this state. Being static, each value exists once for the whole program, not once per
 * component.
 */
using System;
using UnityEngine;

	[Serializable]
	public class OppGameController : MonoBehaviour 
			{


		[NonSerialized]
	public static bool gameStart;
	
			[NonSerialized]
	public static int[] lap= new int[20];
	
			[NonSerialized]
	public static int[] positioning= new int[20];
	
			[NonSerialized]
	public static int lapRemaining =3;

	
			/// <summary>
			/// The speed range runs from 40 to 45.
			/// </summary>
			[NonSerialized]
	public static float minSpeed = 40;
	
			[NonSerialized]
	public static float maxSpeed = 45;
	
			[NonSerialized]
	public static float lateralForceMultiplier = 1.2F;
	
			/// <summary>
			/// All 20 entries start at 0 until something writes them.
			/// </summary>
			[NonSerialized]
	public static float[] normalSpeed = new float[20];
	
			[NonSerialized]
	public static float maxBoost = 50;
	
			[NonSerialized]
	public static float distanceToGround = 1;
	
			[NonSerialized]
	public static Vector3[] castedPoint = new Vector3[20];
	
			[NonSerialized]
	public static bool[] jumping = new bool[20];
	
			[NonSerialized]
	public static float downForce = 20;
	
			[NonSerialized]
	public static float boostTime = 2;
	
	
			[NonSerialized]
	public static bool[] onBoost = new bool[20];
		
			[NonSerialized]
	public static float smoothAlign = 8;
	
		
			[NonSerialized]
	public static float[] smoothUp= new float[20];
	
			[NonSerialized]
	public static float yVelocity;
	
		
			[NonSerialized]
	public static bool loop = true;
	
			[NonSerialized]
	public static int[] targetwaypoint= new int[20];
	
			[NonSerialized]
	public static Vector3[] myNormal= new Vector3[20];
	
			[NonSerialized]
	public static float[] distance= new float[20];
	
			[NonSerialized]
	public static RaycastHit[] hit= new RaycastHit[20];
	
			[NonSerialized]
	public static Vector3[] surfaceNormal= new Vector3[20];
	
			[NonSerialized]
	public static Vector3[]  myForward= new Vector3[20];
	
			[NonSerialized]
	public static Quaternion[] targetRotation= new Quaternion[20];
	
			[NonSerialized]
	public static Quaternion[] rotateTo= new Quaternion[20];
	
			[NonSerialized]
	public static Ray[] ray= new Ray[20];

	
	// variables result of  the comuputer calculation
			[NonSerialized]
	public static float steerMaxAngle = 180f;                // This is the max angle the car will steer at.
	
			[NonSerialized]
	public static Vector3[] relativeTarget= new Vector3[20];
	
			[NonSerialized]
	public static float[] targetAngle= new float[20];

	
			[NonSerialized]
	public static float smooth = 0.3f;

		[NonSerialized]
	public static float[] waypointDifferenzial = new float[20];

		[NonSerialized]
		public static float audioClipSpeed = 25.0F;

		[NonSerialized]
	public static float[] pitch= new float[20];

		[NonSerialized]
	public static float[] distanceFromStart = new float[20];

		[NonSerialized]
	public static int[] counter = new int[20];

		[NonSerialized]
	public static int[] startBestLap = new int[20];

		[NonSerialized]
	public static float rayDistance = 2;
}
