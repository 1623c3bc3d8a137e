using System;
using UnityEngine;

	/// <summary>
	/// The picks the menu hands to the race scene: race mode, ship, next track and the options. They
	/// are static, so they outlive the scene that set them.
	/// </summary>
	[Serializable]
	public class GameStats : MonoBehaviour 
			{

		/// <summary>
		/// 0 is a race against the rivals, 2 a time trial alone.
		/// </summary>
		[NonSerialized]
	public static int RaceModeSelected;
	
			/// <summary>
			/// Index of the picked ship, 0 to 5.
			/// </summary>
			[NonSerialized]
	public static int shipSelected;
	
			/// <summary>
			/// Track of the next race, 1 to 17; a new game starts at 1.
			/// </summary>
			[NonSerialized]
	public static int nextRaceTrack = 1;
	
			[NonSerialized]
	public static bool showFPS;
	
			[NonSerialized]
	public static bool touchInputControls = true;
	
			[NonSerialized]
	public static bool accelerometerControls;
	
			/// <summary>
			/// Height of each ship over the floor by ship index, 15 slots like positionValues.
			/// </summary>
			[NonSerialized]
	public static float[] DistanceValues = new float[15];
}
