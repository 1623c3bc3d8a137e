/*
 * When something passes through the start gate, asks it to start its timer. It then credits a lap
 * for the race mode in use (mode 0 or mode 2), unless the shared wrong-way flag is set.
 * DontRequireReceiver lets objects without these handlers pass silently.
 */
using UnityEngine;

public class StartGateBehaviours : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
		other.gameObject.SendMessage("StartCrono", SendMessageOptions.DontRequireReceiver);
		
		if (GameStats.RaceModeSelected == 0 && !CalculateOfPositionsWithColliders.wrongWay){
		other.gameObject.SendMessage("AddRaceModeLap", SendMessageOptions.DontRequireReceiver);}
		
		if (GameStats.RaceModeSelected == 2 && !CalculateOfPositionsWithColliders.wrongWay){
		other.gameObject.SendMessage("AddTimeTrialModeLap", SendMessageOptions.DontRequireReceiver);}
    }
}
