/*
 * Turns button presses into static input flags on ControlsOfShip: OnPress sets the flag named by
 * command to true on press and false on release, and OnActivate copies its argument into
 * GameStats.showFPS.
 */
using UnityEngine;

 [System.Serializable]
 public class ButtonCommand : MonoBehaviour
 {	 
	 public string command;
	 
	 public void OnPress(bool isPressed)
	 {
		if (isPressed)
		{
			// Matching is exact and case-sensitive, so "left brake" needs its space; any other
			// command string changes no flag.
			switch(command)
			{
				case "left":
				ControlsOfShip.leftPressed = true;
				break;
			  
				case "right":
		 		ControlsOfShip.rightPressed = true;
				break;
				
				case "boost":
		 		ControlsOfShip.boostPressed = true;
				break;
				
				case "left brake":
		 		ControlsOfShip.leftBrakePressed = true;
				break;
				
				case "right brake":
		 		ControlsOfShip.rightBrakePressed = true;
				break;
			}
		}
		
		else{
			switch(command)
			{
				case "left":
				ControlsOfShip.leftPressed = false;
				break;
			  
				case "right":
		 		ControlsOfShip.rightPressed = false;
				break;
				
				case "boost":
		 		ControlsOfShip.boostPressed = false;
				break;
				
				case "left brake":
		 		ControlsOfShip.leftBrakePressed = false;
				break;
				
				case "right brake":
		 		ControlsOfShip.rightBrakePressed = false;
				break;
				
			}
		}
	}
	
	public void OnActivate(bool isChanged)
	 {
		switch(isChanged)
		{
			case true:
			GameStats.showFPS = true;
			break;
			
			case false:
			GameStats.showFPS = false;
			break;
		}
	}
 }
