/*
 * Picks the player's ship for the race scene and pushes speed and turn tuning into shared static
 * settings, all once when the object wakes. Awake reads GameStats for race mode, chosen ship and
 * next track, may switch off the Opponents object, and then calls three methods. SelectShip leaves
 * only the chosen entry of Ships active. SetShipValues copies that ship's four numbers into
 * ControlsOfShip, and SetOpponentShipValues derives opponent minSpeed, maxSpeed and maxBoost from
 * the track and ship. Both setters read the same per-ship inspector fields, so editing one ship's
 * numbers changes player and opponent tuning together; ship index 0 maps to the ship1 fields and
 * index 5 to ship6.
 */
using UnityEngine;

/// <summary>
/// Has no Update, so all its work happens in Awake unless another script calls its public methods;
/// those are virtual, so a subclass can replace any single step while keeping the order Awake
/// fixes.
/// </summary>
public class ShipGameObjectActivator : MonoBehaviour {

	/// <summary>
	/// Element order is the ship index used everywhere: element 0 is tuned by the ship1 fields and
	/// element 5 by ship6. The serialized array set in the inspector replaces this seven-slot
	/// initializer. SelectShip touches every slot, so each must hold an object. Only indices 0 to 5
	/// have tuning cases: selecting 6 would still activate that object, but both setters would
	/// write nothing.
	/// </summary>
	public GameObject[] Ships = new GameObject[7];					// Ships array that holds all the ship objcts         
	/// <summary>
	/// Only touched in race mode 2, through DeactivateOpponents, which calls SetActive on it with
	/// no check, so it must be assigned in any scene that can run that mode.
	/// </summary>
	public GameObject Opponents;
	//variables for specific ships
	
	
	//each next ship should be just a little faster and handling
	public float ship1NormalSpeed = 50;
	/// <summary>
	/// Used when ship index 0 is chosen. Normal speed 50 and max 60 also set the opponents on track
	/// 1 with this ship: min 50, max 50 + 8 = 58, boost 60.
	/// </summary>
	public float ship1MaxSpeed = 60;
	/// <summary>
	/// The mobile value is written to ControlsOfShip.AndroidTurnSpeed and the editor value to
	/// ControlsOfShip.turnSpeed. They are separate fields, so mobile and editor steering can
	/// differ, though ship1 gives both 75.
	/// </summary>
	public float ship1MobileTurnSpeed = 75;
	
	/// <summary>
	/// No turn speed is read by SetOpponentShipValues; only each ship's NormalSpeed and MaxSpeed
	/// feed the opponent table, so turn fields affect the player alone.
	/// </summary>
	public float ship1EditorTurnSpeed = 75;
	
	//ship 2
	public float ship2NormalSpeed = 62;
	/// <summary>
	/// Ship2 numbers are also the opponent baseline on tracks 4 to 6 when the player picks index 0.
	/// Raising ship2NormalSpeed therefore speeds those opponents up as well, for example from 58–62
	/// to whatever the new value minus 4 and the new value become.
	/// </summary>
	public float ship2MaxSpeed = 75;
	public float ship2MobileTurnSpeed = 75;
	public float ship2EditorTurnSpeed = 75;
	
	//ship 3
	public float ship3NormalSpeed = 70;
	/// <summary>
	/// Ship3 values are the opponent floor on tracks 7 to 9 for indices 0 and 1. Track 7 with index
	/// 0 gives min 70 - 4 = 66, max 70 and boost 78.
	/// </summary>
	public float ship3MaxSpeed = 78;		//the max speed he can go when powerup speed is obtained
	public float ship3MobileTurnSpeed = 75;
	public float ship3EditorTurnSpeed = 75;
        
	 //ship 4
	public float ship4NormalSpeed = 75;
	/// <summary>
	/// Ship4 values set opponent limits on tracks 10 to 12 for every index up to 3. Track 11 with
	/// index 0 gives min 75 - 4 = 71, max 75 and boost 82.
	/// </summary>
	public float ship4MaxSpeed = 82;
	/// <summary>
	/// Ship4 is the first whose turn speeds go above 75, to 85 for both mobile and editor.
	/// </summary>
	public float ship4MobileTurnSpeed = 85;
	public float ship4EditorTurnSpeed = 85;

	//ship5
	public float ship5NormalSpeed = 75;
	/// <summary>
	/// Ship5 shares normal speed 75 with ship4 but has max 85 against 82. Opponent min and max
	/// derived from either ship can therefore coincide while maxBoost differs: track 5 gives 75 to
	/// 79 for both indices 3 and 4, with boost 82 or 85.
	/// </summary>
	public float ship5MaxSpeed = 85;
	public float ship5MobileTurnSpeed = 95;
	
	public float ship5EditorTurnSpeed = 95;

	//ship 6
	public float ship6NormalSpeed = 85;
	/// <summary>
	/// Ship6 values top the opponent table. Tracks 15 to 17 use them for every ship index, so track
	/// 16 always gives min 85 - 4 = 81, max 85 and boost 100.
	/// </summary>
	public float ship6MaxSpeed = 100;
	public float ship6MobileTurnSpeed = 100;
	public float ship6EditorTurnSpeed = 100;
	/// <summary>
	/// Default amount taken off a normal speed to get an opponent minSpeed, e.g. ship2 on track 1
	/// gives 62 - 4 = 58. Being private without SerializeField, it can only be changed here in
	/// code, not in the inspector.
	/// </summary>
	private float minCorrection = 4;
	/// <summary>
	/// Taken off a normal speed for some opponent maxSpeed entries only: on tracks 2, 4, 10, 11 and
	/// 12, e.g. ship3 on track 2 gives 70 - 2 = 68. Other entries use the plain normal speed or
	/// inline literals, so changing this value shifts only those cases.
	/// </summary>
	private float maxCorrection = 2;

	/// <summary>
	/// Runs once when the object loads active, before Start on objects loaded with it, so static
	/// values written here are in place for scripts that read them from Start on. Scripts reading
	/// them in their own Awake may run first, since Awake order between objects is not fixed. Any
	/// race mode but 2 leaves Opponents as the scene saved it. SelectShip runs before both setters,
	/// so an out-of-range ship index throws there and neither setter runs.
	/// </summary>
	public virtual void Awake () {
		//in race mode 2, deactivate opponents
		
		if (GameStats.RaceModeSelected == 2)
		DeactivateOpponents();
		
		//create list of gameobjectsand specific values for each particular ship
		SelectShip(GameStats.shipSelected);		//activate ship selected
		// Writes ControlsOfShip without looking at which object SelectShip activated, so the order
		// of Ships and the ship1 to ship6 fields must line up by index.
		SetShipValues(GameStats.shipSelected);		// for player ship   
		// Also runs in race mode 2 after Opponents has been switched off, so the opponent statics
		// are written either way. The track number is the first argument, matching the outer
		// switch.
		SetOpponentShipValues(GameStats.nextRaceTrack,GameStats.shipSelected);		//values based on the ships
	}

/// <summary>
/// Activates Ships[ShipNo] and deactivates every other slot, leaving exactly one ship active.
/// Activation comes before the loop, so a negative or too-large ShipNo throws
/// IndexOutOfRangeException before any ship is changed. Calling it again with the same index gives
/// the same result.
/// </summary>
public virtual void SelectShip (int ShipNo) {

		//activating the selected ship
		//go through the array
		//if number of the index no == to ship selected, activate
		//else, deactivate

		Ships[ShipNo].SetActive(true);
		// Walks the whole array, including slots past 5, so an empty slot makes SetActive fail
		// with an exception when reached. With ShipNo 2 and six ships, slots 0, 1, 3, 4 and 5 are
		// switched off.
		for (int i = 0; i < Ships.Length; i++)
		{
			// Skipping the chosen index keeps it from being switched off right after it was
			// activated; without the continue the selected ship would end up inactive like the
			// rest.
			if (i == ShipNo)
			{
				continue;
			}

			Ships[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Copies one ship's normal speed, max speed and two turn speeds into the static ControlsOfShip
	/// settings. An index outside 0 to 5 writes nothing, leaving whatever values ControlsOfShip
	/// held before.
	/// </summary>
	public virtual void SetShipValues (int shipNo) {
	
		switch (shipNo){
			// Writing default first does not change matching: C# selects the matching case label
			// wherever it sits, so default runs only for indices other than 0 to 5.
			default:
				break;
		// Index 0 is ship1: normalSpeed 50, AndroidTurnSpeed 75, turnSpeed 75, maxSpeed 60.
		case 0: 			
			//ship 1
			ControlsOfShip.normalSpeed = ship1NormalSpeed;
			ControlsOfShip.AndroidTurnSpeed = ship1MobileTurnSpeed;
			ControlsOfShip.turnSpeed = ship1EditorTurnSpeed;
			ControlsOfShip.maxSpeed = ship1MaxSpeed;
			break;
		// Index 1 is ship2: normalSpeed 62, both turn speeds 75, maxSpeed 75.
		case 1:
			//ship 2
			ControlsOfShip.normalSpeed = ship2NormalSpeed;
			ControlsOfShip.AndroidTurnSpeed = ship2MobileTurnSpeed;
			ControlsOfShip.turnSpeed = ship2EditorTurnSpeed;
			ControlsOfShip.maxSpeed = ship2MaxSpeed;
			break;
		case 2:
			//ship 3
			ControlsOfShip.normalSpeed = ship3NormalSpeed;
			ControlsOfShip.AndroidTurnSpeed = ship3MobileTurnSpeed;
			ControlsOfShip.turnSpeed = ship3EditorTurnSpeed;
			ControlsOfShip.maxSpeed = ship3MaxSpeed;
			break;
		// Index 3 is ship4: normalSpeed 75, both turn speeds 85, maxSpeed 82; index 4 has the same
		// normalSpeed with maxSpeed 85.
		case 3:
			//ship 4
			ControlsOfShip.normalSpeed = ship4NormalSpeed;
			ControlsOfShip.AndroidTurnSpeed = ship4MobileTurnSpeed;
			ControlsOfShip.turnSpeed = ship4EditorTurnSpeed;
			ControlsOfShip.maxSpeed = ship4MaxSpeed;
			break;
		case 4:
			//ship 5
			ControlsOfShip.normalSpeed = ship5NormalSpeed;
			ControlsOfShip.AndroidTurnSpeed = ship5MobileTurnSpeed;
			ControlsOfShip.turnSpeed = ship5EditorTurnSpeed;
			ControlsOfShip.maxSpeed = ship5MaxSpeed;
			break;
		// Index 5 is ship6: normalSpeed 85 and turn speeds and maxSpeed all 100, the largest
		// values this method can write.
		case 5:
			//ship 6
			ControlsOfShip.normalSpeed = ship6NormalSpeed;
			ControlsOfShip.AndroidTurnSpeed = ship6MobileTurnSpeed;
			ControlsOfShip.turnSpeed = ship6EditorTurnSpeed;
			ControlsOfShip.maxSpeed = ship6MaxSpeed;
			break;

		}
		
	}
	
	/// <summary>
	/// Writes three static opponent limits from a table keyed first by track 1 to 17, then by ship
	/// index 0 to 5. The base ship is the faster of the player's ship and a floor that rises with
	/// the track. Tracks 1–3 use the player's own ship, 4–6 at least ship2, 7–9 at least ship3,
	/// 10–12 at least ship4, 13–14 at least ship5 and 15–17 ship6. maxBoost is in every entry that
	/// base ship's MaxSpeed, and with default fields minSpeed sits 2 to 8 below maxSpeed.
	/// </summary>
	public virtual void SetOpponentShipValues (int trackNo, int shipNo) {
	    switch (trackNo) {
	        // Track 1 uses the player's own ship as base. Index 0 is the only entry spread 8 above
	        // normal speed, 50 to 58 with boost 60. Indices 1 to 5 run from normal minus 4 up to
	        // normal, e.g. index 3 gives 71 to 75 with boost 82.
	        case 1:       
	    		switch (shipNo) {
	    		    case 0:
       		         //setting bumped player speed
               		 OpponentBehaviourWithColliderWaypoints.minSpeed = ship1NormalSpeed;
               		 // The +8 is an inline literal and does not follow minCorrection or
               		 // maxCorrection.
               		 OpponentBehaviourWithColliderWaypoints.maxSpeed = ship1NormalSpeed + 8;
               		 OpponentBehaviourWithColliderWaypoints.maxBoost = ship1MaxSpeed;
               		break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship2NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship2NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship2MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       // C# forbids falling through from one case section into the next, so each track block has
       // to end with this break.
       break;
       	        // Track 2 narrows the band for faster ships. Index 0 gives 50 to 54 and index 1
       	        // gives 58 to 62. Indices 2 to 4 run from normal minus 4 to normal minus 2, e.g.
       	        // ship3 66 to 68. Index 5 uses literal offsets: 85 - 9 = 76 to 85 - 5 = 80, boost
       	        // 100.
       	        case 2:
       	    		switch (shipNo) {
	    		    case 0:
       		         //setting bumped player speed
               		 OpponentBehaviourWithColliderWaypoints.minSpeed = ship1NormalSpeed;
               		 OpponentBehaviourWithColliderWaypoints.maxSpeed = ship1NormalSpeed + 4;
               		 OpponentBehaviourWithColliderWaypoints.maxBoost = ship1MaxSpeed;
               		break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship2NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship2NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship2MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed - minCorrection;
                       // Both corrections apply here, so the band is only 2 wide: 70 - 4 = 66 up
                       // to 70 - 2 = 68.
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed - maxCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed - maxCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed - maxCorrection;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - 9; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed - 5;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 3 gives index 0 50 to 54 and lifts index 1's max to 62 + 2 = 64 over a min
       	        // of 58. Indices 2 to 4 run from normal minus 4 to normal, and index 5 from 85 - 8
       	        // = 77 to 85 - 4 = 81.
       	        case 3:
       	    		switch (shipNo) {
	    		    case 0:
       		         //setting bumped player speed
               		 OpponentBehaviourWithColliderWaypoints.minSpeed = ship1NormalSpeed;
               		 OpponentBehaviourWithColliderWaypoints.maxSpeed = ship1NormalSpeed + 4;
               		 OpponentBehaviourWithColliderWaypoints.maxBoost = ship1MaxSpeed;
               		break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship2NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship2NormalSpeed + 2;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship2MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - 8; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed - 4;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // From track 4 on, slow ships are raised to a floor. Index 0 borrows ship2 numbers
       	        // (58 to 62, boost 75) instead of ship1's. Index 1, already ship2, gets the higher
       	        // band 62 to 66. Indices 2 to 4 use their own ship, and index 5 gives 85 - 6 = 79
       	        // to 85 - 2 = 83.
       	        case 4:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship2NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship2NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship2MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship2NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship2NormalSpeed + 4;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship2MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - 6; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed - maxCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 5 keeps the ship2 floor for index 0 (58 to 62). Indices 1 to 4 run from
       	        // their own normal speed to normal + 4: ship3 70 to 74, and ship4 and ship5 both
       	        // 75 to 79, with boosts 82 and 85. Index 5 alone drops back to 81 to 85.
       	        case 5:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship2NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship2NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship2MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship2NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship2NormalSpeed + 4;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship2MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed + 4;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed + 4;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed +4;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 6 matches track 5 for indices 0 to 3. Index 4 shifts to 74 to 78, and
       	        // index 5 to 83 to 87, the highest opponent maxSpeed the default fields produce,
       	        // reached again only on track 14.
       	        case 6:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship2NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship2NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship2MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship2NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship2NormalSpeed + 4;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship2MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed + 4;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed + 4;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - 1;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed + 3;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed -2; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed + 2;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 7 raises the floor to ship3, so indices 0 and 1 both get 66 to 70 with
       	        // boost 78. Index 2 gets 69 to 73 and index 3 74 to 78 with boost 82. Index 4 gets
       	        // 73 to 77 with boost 85, and index 5 81 to 85 with boost 100.
       	        case 7:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed - 1;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed + 3;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - 1;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed + 3;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - 2;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed + 2;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 8 keeps the ship3 floor; against track 7 only index 2 (70 to 74) and index
       	        // 4 (74 to 78) change. Indices 3 and 4 then both land on 74 to 78 and differ only
       	        // in boost, 82 against 85.
       	        case 8:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed + 4;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - 1;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed + 3;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - 1;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed + 3;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 9 repeats track 8 entry for entry, so a change meant for both tracks has
       	        // to be made in both blocks.
       	        case 9:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship3NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship3NormalSpeed + 4;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship3MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - 1;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed + 3;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - 1;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed + 3;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 10 raises the floor to ship4, so indices 0 to 2 get 71 to 75 with boost
       	        // 82. Index 3 gets the tighter 71 to 73 through maxCorrection, and index 4 the
       	        // same 71 to 73 with boost 85. Index 5 gets 77 to 81 with boost 100.
       	        case 10:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed - maxCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed - maxCorrection;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - 8; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed - 4;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 11 gives indices 0 to 3 the ship4 band 71 to 75 with boost 82, and index 4
       	        // 71 to 75 with boost 85. Index 5 gets 79 to 83, that is 85 - 6 and 85 - 2.
       	        case 11:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - 6; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed - maxCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 12 is identical to track 11 in every entry.
       	        case 12:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship4NormalSpeed - minCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship4NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship4MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - 6; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed - maxCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 13 lifts the floor to ship5, so indices 0 to 3 get 71 to 75 but with
       	        // ship5's boost 85. Ship4 would give the same speeds with boost 82, since both
       	        // ships have normal speed 75. Index 4 gets 75 to 79 and index 5 82 to 86.
       	        case 13:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed + 4;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed	;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - 3; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed + 1;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed	;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 14 keeps indices 0 to 3 at 71 to 75 with boost 85. Index 4 moves to 74 to
       	        // 78, and index 5 to 84 to 87, a band only 3 wide.
       	        case 14:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - minCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship5NormalSpeed - 1;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship5NormalSpeed + 3;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship5MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - 1; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed + 2;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 15 uses ship6 for every index, so indices 0 to 4 all get 81 to 85 with
       	        // boost 100. A player actually on ship6 (index 5) meets a lower band, 79 to 83.
       	        case 15:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed	;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - 6; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed - 2;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
       break;
       	        // Track 16 gives all six indices the same entry, 81 to 85 with boost 100, so the
       	        // player's ship choice has no effect on opponent speed here.
       	        case 16:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed	;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
		        
		   break;
       	        // Track 17 duplicates track 16. Editing just one index here would make it the only
       	        // entry on this track that depends on the player's ship.
       	        case 17:
       	    		switch (shipNo) {
	    		    case 0:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
	    		    case 1: 
	                   //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
               		break;
	    		    case 2:
	    		        //setting bumped player speed 
                       OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
                       OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                       OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            case 3:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            case 4:
		                //setting bumped player speed 
	                    OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection;
	                    OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
	                    OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            case 5:
		                //setting bumped player speed 
                        OpponentBehaviourWithColliderWaypoints.minSpeed = ship6NormalSpeed - minCorrection; 
                        OpponentBehaviourWithColliderWaypoints.maxSpeed = ship6NormalSpeed;
                        OpponentBehaviourWithColliderWaypoints.maxBoost = ship6MaxSpeed;
                        break;
		            default:
		                break;
	            }
		        
		   // The outer switch has no default, so a track of 0 or above 17 leaves minSpeed,
		   // maxSpeed and maxBoost as they were before this call.
		   break;
		        
		            
	    }
	}
	
	//if opponents not playing, deactivate them
	public virtual void DeactivateOpponents () {
		// SetActive(false) also makes every child of Opponents inactive in the hierarchy. Awake
		// calls this before SetOpponentShipValues, which still writes the opponent statics
		// afterward.
		Opponents.SetActive(false);
	}
}
