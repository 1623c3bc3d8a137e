/*
 * Drives the in-race display of a lap race: a start countdown, a running lap clock, a best-lap
 * readout and the lap counter. At the finish it fills the results labels and saves times and score
 * to PlayerPrefs. Update reads the static ControlsOfShip flags each frame, refreshes the energy
 * slider and labels, and steps the countdown until it sets gameStart. It also recomputes the clock
 * from startTime. StartCrono, called from outside, records the finished span as a lap time,
 * updates the best lap and restarts the clock. AddRaceModeLap or AddTimeTrialModeLap count laps
 * and end the race after the last one, where CalculateScore must run before SaveData, and SaveData
 * before CheckPositionAtEnd, since each reads what the one before wrote into score and savedScore.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GUIdataOnScreen : MonoBehaviour
{
	/// <summary>
	/// When true, Update skips displayGui, so the countdown, position and clock labels stop
	/// refreshing, while the countdown logic and timing keep running.
	/// </summary>
	public bool deactivateGui;

	/// <summary>
	/// Played forward once, at the moment lap reaches 2.
	/// </summary>
	public UITweener barColor;

	/// <summary>
	/// Credits won in this race: CalculateScore adds 1000, 500 or 250 for 1st, 2nd or 3rd, and
	/// SaveData adds the sum onto the stored TotalScore.
	/// </summary>
	private int score = 0; 

	/// <summary>
	/// Stored TotalScore after SaveData added score to it; CheckPositionAtEnd shows this value, so
	/// it is current only if SaveData ran first.
	/// </summary>
	private int savedScore;
	
	//Lap Label
	public UILabel guiTextLap; 
	
	//Crono label
	public UILabel guiTextCrono; 
	
	//Fast lap label
	public UILabel guiFastLap;		
	
	//Ranking display in gui label
	public UILabel guiActualPos;	
		
	//Countdown label
	public UILabel guiTextCountDown;	
	
	//Label of 1st lap time at end of race
	public UILabel finishGuiTextLap1;
	public UILabel timeTrialGuiTextLap1;
	/// <summary>
	/// Seconds of each recorded lap, filled by SaveLapTimes; a lap that was never recorded stays 0
	/// in the CalculateTotalTime sum.
	/// </summary>
	private float Lap1;
	
	//Label of 2nd lap time at end of race
	public UILabel finishGuiTextLap2; 
	public UILabel timeTrialGuiTextLap2;
	private float Lap2;
	
	//Label of 3rd lap time at end of race
	public UILabel finishGuiTextLap3;   
	public UILabel timeTrialGuiTextLap3;
	private float Lap3;
	
	public UILabel timeTrialGuiTextTotalTime;
	private float totalTime;
	/// <summary>
	/// Copy of the summed lap times that the finish paths hand to SaveData as the track's total.
	/// </summary>
	private float tempTotalTime;
	
	//Laps counter
	private int LapTimesCounter;
	
	//Temp labels
	private int tempLapTimeMin;
	private int tempLapTimeSec;
	private int tempLapTimeFraction;
	
	//Label for positioning at the end of the race
	public UILabel finishGuiPositioning;
	
	//Label for the Credits Earned
	public UILabel creditsEarned;
	
	//Label for the total Credits
	public UILabel totalCredits;
	
	//Congratulations voice
	public AudioSource Congratulations;
	
	//Label for Energy Meter
	public UISlider EnergyMeter; 					
	
	
    /// <summary>
    /// Set by the first StartCrono call and never cleared; until then the clock fields stay 0 and
    /// the label shows 00'00''00.
    /// </summary>
    bool startCrono;
    
    
    //-----------------
    //Variables need to be accessed or changed in the script
    
    //lap counter
    public int lap;
    /// <summary>
    /// Number of laps in the race: lap is clamped to it, and going past it ends the race.
    /// </summary>
    public int lapRemaining = 3;

    
    public bool endLap; 					
    //-----------------  
    
    
    //-----------------
    //Variables count time from crono to GUI.
    private int cronoMin; 					
    private int cronoSec; 
	private int cronoFraction;
    //-----------------
    
    //-----------------
    //Variables count time from crono to GUI and Recording.
    private int fastLapMin; 					
    private int fastLapSec; 	
    private int fastLapFraction;
    //-----------------
    
    //-----------------
    //Variables count time backwards to start; 
    private int countDownTime;
    /// <summary>
    /// Whole seconds left in the countdown; displayGui shows the number while it is above 0 and
    /// "GO!!" once it is below 1.
    /// </summary>
    private int timeLeft;
    //------------------
    
    private float startTime;
    /// <summary>
    /// Best full-lap time in seconds, split into fastLapMin/Sec/Fraction for display and also saved
    /// under BestLapTrackN by SaveData.
    /// </summary>
    private float fastestLap;
    private float elapsedTime;
    private float prevLap;
    
    /// <summary>
    /// Counts StartCrono calls: the first only starts timing, the second takes its span as the
    /// first best lap, and later calls compare against it.
    /// </summary>
    private int startBestLap;
    
	//Activation of Fireboost
	public GameObject guiBostReady;		
	
	// Use this for initialization	
	
    public void Start () {
  
    //--------------------------
    //countDownTime as seconds
    //--------------------------
    countDownTime = 6;							//sets the time for count down
    // Starting equal to countDownTime lets the first frame show "6" before doCountdown runs.
    timeLeft = countDownTime;
    LapTimesCounter = 0;
    //--------------------------
    guiBostReady.SetActive(false);
    }
	// End of Start() 
	
	
	// Update is called once per frame
	
    public void Update () {
    
    // Seconds since the last cronofastestLap reset; startTime is 0 before the first StartCrono, so
    // until then this equals Time.time.
    elapsedTime = Time.time - startTime;

    EnergyMeter.sliderValue = ControlsOfShip.Energy;
    
    if(!deactivateGui)
    displayGui();
    

    // Runs only before the start and before the race ends; once doCountdown sets gameStart this
    // stops, and timeLeft keeps its last value, so "GO!!" stays shown.
    if(!ControlsOfShip.gameStart && !ControlsOfShip.raceEnded)
    doCountdown();
    
    

    //---------------------
    //The elapsedTime is sent to CronoGUI to start the crono
    //---------------------
    if(!ControlsOfShip.Autopilot)
    if(startCrono){
    // The clock freezes when Autopilot turns on at the finish. Example: 83.47 s gives min 1, sec
    // 23, fraction (834.7 % 10) = 4.7, truncated to 4, shown as 01'23''04.
    elapsedTime = Time.time - startTime;
    cronoMin = (int) (elapsedTime / 60);
    cronoSec = (int) (elapsedTime % 60);
	cronoFraction = (int) ((elapsedTime*10)%10);
    }
    
    
	}
	//End of Update() 
	
	
	// Displaying whole Race data on GUI screen during race
	public void displayGui() { 
	
	// The ranking label is refreshed only when RaceModeSelected is 0; in other modes it keeps
	// whatever text it had.
	if(GameStats.RaceModeSelected == 0){
		guiActualPos.text = CalculateOfPositionsWithColliders.positioning.ToString("00");
	}
	
		//After a split, show the seconds and fractions of the second that the lap has continued. 
		guiTextCrono.text = string.Format ("{0:00}" + "\'" + "{1:00}" + "\'" + "\'" + "{2:00}", cronoMin, cronoSec, cronoFraction);
		
	// The two tests split on 1, so the label shows 6 down to 1, then "GO!!" for 0 and any negative
	// value.
	if (timeLeft > 0) {
		guiTextCountDown.text = timeLeft.ToString("0");
		
		}
	if (timeLeft < 1) {
		guiTextCountDown.text = ("GO!!");
		}
	
	}


	/// <summary>
	/// Closes the current timing span. If the race has started it stores the span as the next lap
	/// time, then updates and shows the best lap, then restarts the clock through cronofastestLap.
	/// The reset must come last: elapsedTime is read first, so the best-lap logic sees the span
	/// that just ended.
	/// </summary>
	public void StartCrono () {
    startCrono = true;
    
	if(ControlsOfShip.gameStart)
    	SaveLapTimes();
	
	startBestLap ++;
	// The span before the first call runs from scene start and is ignored, so the span closed by
	// the second call is the first full lap and becomes the initial best.
	if(startBestLap == 2){
    	fastestLap = elapsedTime;
    	fastLapMin = (int) (fastestLap / 60);
    	fastLapSec = (int) (fastestLap % 60);
		fastLapFraction = (int) ((fastestLap*10)%10);
    	}
    
    if(startBestLap > 2){
    	prevLap = elapsedTime;
    	// Strictly less: a lap equal to the best keeps the earlier one.
    	if (prevLap < fastestLap){
    		fastestLap = prevLap;
    		fastLapMin = (int) (fastestLap / 60);
    		fastLapSec = (int) (fastestLap % 60);
			fastLapFraction = (int) ((fastestLap*10)%10);
     		}
    }
    
    // After the first call the best-lap fields are still 0, so this shows 00'00''00.
    guiFastLap.text = string.Format ("{0:00}" + "\'" + "{1:00}" + "\'" + "\'" + "{2:00}", fastLapMin, fastLapSec, fastLapFraction);				
    cronofastestLap();
	}
	// End of StartCrono()
	
	
	public void cronofastestLap() {
    //Timing program 
	startTime = Time.time;
    }
	// End of cronofastestLap()
	
	
    public IEnumerator SwitchBoostLabel() {			
    //Firebooster is available after 1st lap!
    //Firebooster label is activated
    guiBostReady.SetActive(true);
    // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the label stays visible.
    yield return new WaitForSeconds(2.0f);
    //Firestarter label is desactivated after 2 seconds
    guiBostReady.SetActive(false);
    }
	// End of SwitchBoostLabel()
	
	
	public void AddRaceModeLap ()  {

	lap ++;

	// Reaching 2 means the first lap is done: the bar tween plays, the boost is unlocked and the
	// ready label flashes for two seconds.
	if(lap == 2){
	barColor.Play(true);
    ControlsOfShip.firstLap = false;
    ControlsOfShip.boostDeactivated = false;
    //Firebooster is avalaible after 1st lap		
    StartCoroutine(SwitchBoostLabel());
	}
		
		
    LapTimesCounter ++;

	// With lapRemaining 3, the fourth call ends the race, and lap is clamped back to 3 so the
	// label reads "Lap 3/3".
	if(lap > lapRemaining)
    {
    lap = lapRemaining;
    	
    //Stop race
    ControlsOfShip.Autopilot = true;
    ControlsOfShip.onControls = false;
    // Calls FinishRace on components of this GameObject; DontRequireReceiver means no error if
    // none has it.
    gameObject.SendMessage("FinishRace", SendMessageOptions.DontRequireReceiver);
    
    CalculateTotalTime();
    // Score is added before SaveData so the new credits reach TotalScore and savedScore.
    CalculateScore(CalculateOfPositionsWithColliders.positioning);
    SaveData(GameStats.nextRaceTrack,fastLapMin,fastLapSec,fastLapFraction,tempTotalTime);
    // Advanced after saving so the next race writes under the next track's keys.
    GameStats.nextRaceTrack++;
    
    //Save GUI numbers into variables
    if(ControlsOfShip.gameStart)
    CheckPositionAtEnd(CalculateOfPositionsWithColliders.positioning);
    
    
    // Cleared only after the result check above, which needs gameStart still true; raceEnded also
    // keeps Update from restarting the countdown.
    ControlsOfShip.gameStart = false;
    ControlsOfShip.raceEnded = true;
    
    
  }
  
    // A negative lap is shown as 0.
    if(lap<0){
    guiTextLap.text = "Lap" + " " + "0" + "/" + lapRemaining.ToString("0");
	}
    
    if(lap >=0){
	guiTextLap.text = "Lap" + " " + lap.ToString("0") + "/" + lapRemaining.ToString("0");
	}
	}
	//End of AddRaceModeLap() 
	
	
	public void AddTimeTrialModeLap ()  {

	// Same lap flow as AddRaceModeLap, but the finish sends FinishTimeTrial, computes no score,
	// shows no position and leaves nextRaceTrack unchanged, so SaveData writes under the current
	// track.
	lap ++;

	if(lap == 2){
	barColor.Play(true);
    ControlsOfShip.firstLap = false;
    ControlsOfShip.boostDeactivated = false;
    //Firebooster is avalaible after 1st lap		
    StartCoroutine(SwitchBoostLabel());
	}
		
		
    LapTimesCounter ++;

	if(lap > lapRemaining)
    {
    lap = lapRemaining;
    	
    //Stop race
    ControlsOfShip.Autopilot = true;
    ControlsOfShip.onControls = false;

    gameObject.SendMessage("FinishTimeTrial", SendMessageOptions.DontRequireReceiver);
    
    CalculateTotalTime();
    // Score is not changed on this path, so TotalScore gains whatever score holds, which is 0
    // unless CalculateScore ran on this component.
    SaveData(GameStats.nextRaceTrack,fastLapMin,fastLapSec,fastLapFraction,tempTotalTime);
    
    ControlsOfShip.gameStart = false;
    ControlsOfShip.raceEnded = true;
    
    
  }
  
    if(lap<0){
    guiTextLap.text = "Lap" + " " + "0" + "/" + lapRemaining.ToString("0");
	}
    
    if(lap >=0){
	guiTextLap.text = "Lap" + " " + lap.ToString("0") + "/" + lapRemaining.ToString("0");
	}
	}
	//End of AddTimeTrialModeLap() 
	
	
	public void doCountdown() {
	
	//sets the ControlsOfShip.gameStart to true after 6 seconds
    timeLeft = (int) (countDownTime - Time.timeSinceLevelLoad);
    
    // Example: at 5.3 s since load, (int)(6 - 5.3) = (int)0.7 = 0, so the race starts on the first
    // frame past 5 s.
    if(timeLeft == 0){ 
    ControlsOfShip.gameStart = true;
    ControlsOfShip.onControls = true;
    	}

	}
	//End of doCountdown() 
	
	
	public void CalculateTotalTime() {
	// Only three laps are summed; any further lap time is not counted in the total.
	totalTime = Lap1 + Lap2 +Lap3; //set Laps Time adding together
	tempTotalTime = totalTime; //send total to a temp value
	
	tempLapTimeMin = (int) (totalTime / 60);
	tempLapTimeSec = (int) (totalTime % 60);
	tempLapTimeFraction = (int) ((totalTime*10)%10);
			
	// Appends to whatever the label already holds, so each call adds another time after the
	// existing text.
	timeTrialGuiTextTotalTime.text = timeTrialGuiTextTotalTime.text + string.Format ("{0:00}" + "\'" + "{1:00}" + "\'" + "\'" + "{2:00}", tempLapTimeMin, tempLapTimeSec, tempLapTimeFraction); 
	}
	// End of CalculateTotalTime() 
	
	
	// Displaying Lap timings in Finish Meun at the end of the race
	
    public void SaveLapTimes() {
	
	// LapTimesCounter picks the slot; 0 or anything above 3 records nothing. The counter is raised
	// by the Add…Lap methods, so which slot fills depends on whether they run before or after
	// StartCrono.
	switch(LapTimesCounter) {
	
	case 1:
	Lap1 = elapsedTime;
	
	tempLapTimeMin = (int) (Lap1 / 60);
	tempLapTimeSec = (int) (Lap1 % 60);
	tempLapTimeFraction = (int) ((Lap1*10)%10);
			
	finishGuiTextLap1.text = finishGuiTextLap1.text + string.Format ("{0:00}" + "\'" + "{1:00}" + "\'" + "\'" + "{2:00}", tempLapTimeMin, tempLapTimeSec, tempLapTimeFraction); 
	timeTrialGuiTextLap1.text = timeTrialGuiTextLap1.text + string.Format ("{0:00}" + "\'" + "{1:00}" + "\'" + "\'" + "{2:00}", tempLapTimeMin, tempLapTimeSec, tempLapTimeFraction);
	break;
	
	case 2:
	Lap2 = elapsedTime;
	
	tempLapTimeMin = (int) (Lap2 / 60);
	tempLapTimeSec = (int) (Lap2 % 60);
	tempLapTimeFraction = (int) ((Lap2*10)%10);
	
	
	finishGuiTextLap2.text = finishGuiTextLap2.text + string.Format ("{0:00}" + "\'" + "{1:00}" + "\'" + "\'" + "{2:00}", tempLapTimeMin, tempLapTimeSec, tempLapTimeFraction); 
	timeTrialGuiTextLap2.text = timeTrialGuiTextLap2.text + string.Format ("{0:00}" + "\'" + "{1:00}" + "\'" + "\'" + "{2:00}", tempLapTimeMin, tempLapTimeSec, tempLapTimeFraction);
	break;
	
	case 3:
	Lap3 = elapsedTime;
	
	tempLapTimeMin = (int) (Lap3 / 60);
	tempLapTimeSec = (int) (Lap3 % 60);
	tempLapTimeFraction = (int) ((Lap3*10)%10);
			
	finishGuiTextLap3.text = finishGuiTextLap3.text + string.Format ("{0:00}" + "\'" + "{1:00}" + "\'" + "\'" + "{2:00}", tempLapTimeMin, tempLapTimeSec, tempLapTimeFraction);
	timeTrialGuiTextLap3.text = timeTrialGuiTextLap3.text + string.Format ("{0:00}" + "\'" + "{1:00}" + "\'" + "\'" + "{2:00}", tempLapTimeMin, tempLapTimeSec, tempLapTimeFraction); 
	break;
	
	}
	
	}
	// End of SaveLapTimes() 
	
	
	//To check for race position at the end of the race
	
	public void CheckPositionAtEnd(int pos) {
	// Position 0 sets only the message, with no credits text and no voice; position 1 also plays
	// Congratulations.
	switch(pos) {
	case 0:
		finishGuiPositioning.text = "Too bad, you lose!!";
				
		break;
		
	case 1:
		finishGuiPositioning.text = "You arrived 1st!! Congratulation!";
		// The credit amounts here are literal text and match the amounts CalculateScore adds to
		// score.
		creditsEarned.text = creditsEarned.text + "1000";
		totalCredits.text = totalCredits.text + savedScore.ToString();
				
		Congratulations.Play();
		break;
		
	case 2:
		finishGuiPositioning.text = "You arrived 2nd!! Congratulation!";
		creditsEarned.text = creditsEarned.text + "500";
		totalCredits.text = totalCredits.text + savedScore.ToString();
		break;
	case 3:
		finishGuiPositioning.text = "You arrived 3rd!! Congratulation!";
		creditsEarned.text = creditsEarned.text + "250";
		totalCredits.text = totalCredits.text + savedScore.ToString();
		break;
	default:
		finishGuiPositioning.text = "Too bad, you lose!! Better Luck next Time!!";
		creditsEarned.text = creditsEarned.text + "0";
		totalCredits.text = totalCredits.text + savedScore.ToString();
		break;
	}
	}
	// End of CheckPositionAtEnd() 
	
	
	public void CalculateScore(int pos) {
	// Positions other than 1 to 3 add nothing.
	switch(pos) {
	case 1:
		score += 1000;
		
		break;
		
	case 2:
		score += 500;
		break;
	case 3:
		score += 250;
		break;

	}
	
	}
	// End of CalculateScore() 
	
	
	
	//Save Data for next screen (Title Screen)
	
	public void SaveData(int track, int lapMin, int lapSec, int lapFraction, float total) {
	// For tracks 1 to 17, writes this track's best-lap parts, best lap and total under keys ending
	// in the track number. The best lap is read from the fastestLap field, not from a parameter.
	// It marks the track active only in race mode 0 and adds score to TotalScore, which
	// PlayerPrefs.GetInt reads as 0 when unset. Any other track number writes nothing and leaves
	// savedScore unchanged.
	switch(track) {
	case 1:
		PlayerPrefs.SetInt("LapMinTrack1", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack1", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack1", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack1", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack1", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track1IsActive", 1);
					
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
		
	case 2:
		PlayerPrefs.SetInt("LapMinTrack2", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack2", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack2", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack2", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack2", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track2IsActive", 1);
					
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
		
	case 3:
		PlayerPrefs.SetInt("LapMinTrack3", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack3", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack3", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack3", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack3", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track3IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 4:
		PlayerPrefs.SetInt("LapMinTrack4", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack4", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack4", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack4", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack4", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track4IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 5:
		PlayerPrefs.SetInt("LapMinTrack5", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack5", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack5", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack5", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack5", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track5IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 6:
		PlayerPrefs.SetInt("LapMinTrack6", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack6", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack6", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack6", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack6", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track6IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 7:
		PlayerPrefs.SetInt("LapMinTrack7", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack7", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack7", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack7", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack7", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track7IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 8:
		PlayerPrefs.SetInt("LapMinTrack8", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack8", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack8", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack8", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack8", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track8IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 9:
		PlayerPrefs.SetInt("LapMinTrack9", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack9", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack9", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack9", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack9", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track9IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 10:
		PlayerPrefs.SetInt("LapMinTrack10", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack10", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack10", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack10", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack10", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track10IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 11:
		PlayerPrefs.SetInt("LapMinTrack11", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack11", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack11", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack11", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack11", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track11IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 12:
		PlayerPrefs.SetInt("LapMinTrack12", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack12", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack12", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack12", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack12", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track12IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 13:
		PlayerPrefs.SetInt("LapMinTrack13", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack13", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack13", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack13", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack13", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track13IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 14:
		PlayerPrefs.SetInt("LapMinTrack14", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack14", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack14", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack14", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack14", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track14IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 15:
		PlayerPrefs.SetInt("LapMinTrack15", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack15", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack15", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack15", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack15", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track15IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	case 16:
		PlayerPrefs.SetInt("LapMinTrack16", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack16", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack16", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack16", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack16", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track16IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	// The highest track handled; larger nextRaceTrack values match no case and save nothing.
	case 17:
		PlayerPrefs.SetInt("LapMinTrack17", lapMin);
    	PlayerPrefs.SetInt("LapSecTrack17", lapSec);
		PlayerPrefs.SetInt("LapFractionTrack17", lapFraction);
		PlayerPrefs.SetFloat("BestLapTrack17", fastestLap);
		PlayerPrefs.SetFloat("TotalTimeTrack17", total);
		if(GameStats.RaceModeSelected == 0)
			PlayerPrefs.SetInt("Track17IsActive", 1);
		
		savedScore = PlayerPrefs.GetInt("TotalScore");
   		savedScore = savedScore + score;
   		PlayerPrefs.SetInt("TotalScore", savedScore);
		break;
	
	}
	}
	// End of SaveData() 
} 
