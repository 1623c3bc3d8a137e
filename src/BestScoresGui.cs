/*
 * Reads saved lap times, best lap times, total times and a credit count for 17 tracks from
 * PlayerPrefs, splits the float times into minute, second and tenth parts, and writes everything
 * as text into UILabel fields. Start runs a fixed chain: LoadData fills the raw arrays,
 * CheckBetterTime picks the best lap per track into BOATdata, the two Convert methods split times
 * into three-slot groups, and DisplayGUI then repeats every three seconds. DeleteAllData clears
 * storage and reruns that chain, so the next display reflects the emptied storage.
 */
using UnityEngine;

 [System.Serializable]
 public class BestScoresGui : MonoBehaviour
 {
	/// <summary>
	/// Gets a CheckData message at the end of DeleteAllData; it must be assigned before that method
	/// runs, since that method calls SendMessage on it directly.
	/// </summary>
	public GameObject SavedPrefencesLink;
	
	// Track variables names to save
	public UILabel track1Time;
	public UILabel track2Time;
	public UILabel track3Time;
	public UILabel track4Time;
	public UILabel track5Time;
	public UILabel track6Time;	
	public UILabel track7Time;
	public UILabel track8Time;
	public UILabel track9Time;
	public UILabel track10Time;	
	public UILabel track11Time;
	public UILabel track12Time;
	public UILabel track13Time;
	public UILabel track14Time;
	public UILabel track15Time;
	public UILabel track16Time;		
	public UILabel track17Time;

	/// <summary>
	/// Show best lap times from convertedBOATdata; DisplayGUI also copies their text into the
	/// matching InSelection labels.
	/// </summary>
	public UILabel bestTrack1Time;
	public UILabel bestTrack2Time;
	public UILabel bestTrack3Time;
	public UILabel bestTrack4Time;
	public UILabel bestTrack5Time;
	public UILabel bestTrack6Time;	
	public UILabel bestTrack7Time;
	public UILabel bestTrack8Time;
	public UILabel bestTrack9Time;
	public UILabel bestTrack10Time;	
	public UILabel bestTrack11Time;
	public UILabel bestTrack12Time;
	public UILabel bestTrack13Time;
	public UILabel bestTrack14Time;
	public UILabel bestTrack15Time;
	public UILabel bestTrack16Time;		
	public UILabel bestTrack17Time;
	
	/// <summary>
	/// Each one shows "BEST LAP: " followed by the current text of the bestTrack label with the
	/// same number.
	/// </summary>
	public UILabel bestTimeTrack1InSelection;
	public UILabel bestTimeTrack2InSelection;
	public UILabel bestTimeTrack3InSelection;
	public UILabel bestTimeTrack4InSelection;
	public UILabel bestTimeTrack5InSelection;
	public UILabel bestTimeTrack6InSelection;	
	public UILabel bestTimeTrack7InSelection;
	public UILabel bestTimeTrack8InSelection;
	public UILabel bestTimeTrack9InSelection;
	public UILabel bestTimeTrack10InSelection;	
	public UILabel bestTimeTrack11InSelection;
	public UILabel bestTimeTrack12InSelection;
	public UILabel bestTimeTrack13InSelection;
	public UILabel bestTimeTrack14InSelection;
	public UILabel bestTimeTrack15InSelection;
	public UILabel bestTimeTrack16InSelection;		
	public UILabel bestTimeTrack17InSelection;
	
	/// <summary>
	/// Show each track's total time from convertedTotalTimesData, prefixed with "Total Time: ".
	/// </summary>
	public UILabel totalTimeTrack1InSelection;
	public UILabel totalTimeTrack2InSelection;
	public UILabel totalTimeTrack3InSelection;
	public UILabel totalTimeTrack4InSelection;
	public UILabel totalTimeTrack5InSelection;
	public UILabel totalTimeTrack6InSelection;	
	public UILabel totalTimeTrack7InSelection;
	public UILabel totalTimeTrack8InSelection;
	public UILabel totalTimeTrack9InSelection;
	public UILabel totalTimeTrack10InSelection;	
	public UILabel totalTimeTrack11InSelection;
	public UILabel totalTimeTrack12InSelection;
	public UILabel totalTimeTrack13InSelection;
	public UILabel totalTimeTrack14InSelection;
	public UILabel totalTimeTrack15InSelection;
	public UILabel totalTimeTrack16InSelection;		
	public UILabel totalTimeTrack17InSelection;
	
	/// <summary>
	/// totalCredits shows the bare number loaded from the TotalScore key, and totalCreditsMenu
	/// shows the same number with a caption.
	/// </summary>
	public UILabel totalCredits;
	public UILabel totalCreditsMenu;

	/// <summary>
	/// Scratch values shared by both Convert methods; they hold only the last track converted and
	/// carry nothing needed between calls.
	/// </summary>
	float tempTime;
	int tempLapMin;
	int tempLapSec;
	int tempLapFraction;
	int loadedCredits;

	/// <summary>
	/// Raw lap parts read as ints by LoadData, three per track in minute, second, fraction order;
	/// DisplayGUI formats them as stored, with no conversion.
	/// </summary>
	int [] loadedLapData = new int [51];
	/// <summary>
	/// Best laps in three-slot form, filled by ConvertTimes. Being public static, one array is
	/// shared by every instance of this class and can be read through the class name alone.
	/// </summary>
	public static int [] convertedBOATdata = new int [51];
	/// <summary>
	/// CurrBestLaps holds the seconds read by LoadData, and BOATdata holds the per-track value
	/// CheckBetterTime keeps; ConvertTimes splits BOATdata, not CurrBestLaps.
	/// </summary>
	float [] CurrBestLaps = new float [17];
	float [] BOATdata = new float [17];

	/// <summary>
	/// Total seconds per track from LoadData, and its three-slot form from ConvertTotalTimes;
	/// unlike convertedBOATdata, this array belongs to the instance.
	/// </summary>
	float [] totalTimesData = new float [17];
	int [] convertedTotalTimesData = new int [51];
	
	/// <summary>
	/// Loop counters kept between calls: the Index fields count tracks from 0 to 17 and the Slot
	/// fields count array positions from 0 to 51, three per track.
	/// </summary>
	int bestLapIndex;
	int bestLapSlot;
	int totalTimeIndex;
	int totalTimeSlot;
	 
	 	
	 /// <summary>
	 /// The order of these calls matters: CheckBetterTime reads what LoadData put in CurrBestLaps,
	 /// and both conversions must finish before DisplayGUI first reads their arrays.
	 /// </summary>
	 public void Start()
	 {		
		LoadData();
		CheckBetterTime();
		ConvertTimes();
		ConvertTotalTimes();
		// InvokeRepeating finds DisplayGUI by its name string, so renaming that method stops the
		// updates without a compile error; the first call runs at once and then every three
		// seconds.
		InvokeRepeating("DisplayGUI",0,3); 
	 }
	 
	 /// <summary>
	 /// Keeps, per track, the smaller of the stored BOATdata value and the loaded CurrBestLaps
	 /// value, with a zero in BOATdata counted as empty. On the first call BOATdata is all zeros,
	 /// so every slot simply takes CurrBestLaps.
	 /// </summary>
	 public void CheckBetterTime()
	 {
		for(int i = 0; i < BOATdata.Length; i++)
		{
			// With BOATdata 70.2 and a loaded 68.5 the slot becomes 68.5, while a loaded 75.0
			// leaves 70.2. A loaded 0 always wins, because any positive stored time is greater
			// than zero; this is how DeleteAllData clears BOATdata.
			if(BOATdata[i] > CurrBestLaps[i] || BOATdata[i] == 0)
			{
				BOATdata[i] = CurrBestLaps[i];
			}
		}
	 }
	 
	 /// <summary>
	 /// Writes every label from arrays already filled and reads no storage itself, so it shows
	 /// whatever the last LoadData and conversions left. The {0:00} format pads each part to two
	 /// digits: parts 1, 23 and 4 display as 01'23''04.
	 /// </summary>
	 public void DisplayGUI()
	 {		
		// Update current best lap times

		track1Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[0], loadedLapData[1], loadedLapData[2]);
		track2Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[3], loadedLapData[4], loadedLapData[5]);
		track3Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[6], loadedLapData[7], loadedLapData[8]);
		track4Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[9], loadedLapData[10], loadedLapData[11]);
		track5Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[12], loadedLapData[13], loadedLapData[14]);
		track6Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[15], loadedLapData[16], loadedLapData[17]);
		track7Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[18], loadedLapData[19], loadedLapData[20]);
		track8Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[21], loadedLapData[22], loadedLapData[23]);
		track9Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[24], loadedLapData[25], loadedLapData[26]);
		track10Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[27], loadedLapData[28], loadedLapData[29]);
		track11Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[30], loadedLapData[31], loadedLapData[32]);
		track12Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[33], loadedLapData[34], loadedLapData[35]);
		track13Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[36], loadedLapData[37], loadedLapData[38]);
		track14Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[39], loadedLapData[40], loadedLapData[41]);
		track15Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[42], loadedLapData[43], loadedLapData[44]);
		track16Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[45], loadedLapData[46], loadedLapData[47]);
		track17Time.text = string.Format("{0:00}'{1:00}''{2:00}", loadedLapData[48], loadedLapData[49], loadedLapData[50]);		
		
		// Update best lap times
		
		bestTrack1Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[0], convertedBOATdata[1], convertedBOATdata[2]);
		bestTrack2Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[3], convertedBOATdata[4], convertedBOATdata[5]);
		bestTrack3Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[6], convertedBOATdata[7], convertedBOATdata[8]);
		bestTrack4Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[9], convertedBOATdata[10], convertedBOATdata[11]);
		bestTrack5Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[12], convertedBOATdata[13], convertedBOATdata[14]);
		bestTrack6Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[15], convertedBOATdata[16], convertedBOATdata[17]);
		bestTrack7Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[18], convertedBOATdata[19], convertedBOATdata[20]);
		bestTrack8Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[21], convertedBOATdata[22], convertedBOATdata[23]);
		bestTrack9Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[24], convertedBOATdata[25], convertedBOATdata[26]);
		bestTrack10Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[27], convertedBOATdata[28], convertedBOATdata[29]);
		bestTrack11Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[30], convertedBOATdata[31], convertedBOATdata[32]);
		bestTrack12Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[33], convertedBOATdata[34], convertedBOATdata[35]);
		bestTrack13Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[36], convertedBOATdata[37], convertedBOATdata[38]);
		bestTrack14Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[39], convertedBOATdata[40], convertedBOATdata[41]);
		bestTrack15Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[42], convertedBOATdata[43], convertedBOATdata[44]);
		bestTrack16Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[45], convertedBOATdata[46], convertedBOATdata[47]);
		bestTrack17Time.text = string.Format("{0:00}'{1:00}''{2:00}", convertedBOATdata[48], convertedBOATdata[49], convertedBOATdata[50]);
		
		// Best times in selection screens
		
		bestTimeTrack1InSelection.text = "BEST LAP: " + bestTrack1Time.text;
		// Each InSelection line reads the text just set on its bestTrack label, so this block must
		// stay after the bestTrack block; moved above it, these labels would show the previous
		// cycle's text, or the labels' starting text on the first call.
		bestTimeTrack2InSelection.text = "BEST LAP: " + bestTrack2Time.text;
		bestTimeTrack3InSelection.text = "BEST LAP: " + bestTrack3Time.text;
		bestTimeTrack4InSelection.text = "BEST LAP: " + bestTrack4Time.text;
		bestTimeTrack5InSelection.text = "BEST LAP: " + bestTrack5Time.text;
		bestTimeTrack6InSelection.text = "BEST LAP: " + bestTrack6Time.text;
		bestTimeTrack7InSelection.text = "BEST LAP: " + bestTrack7Time.text;
		bestTimeTrack8InSelection.text = "BEST LAP: " + bestTrack8Time.text;
		bestTimeTrack9InSelection.text = "BEST LAP: " + bestTrack9Time.text;	
		bestTimeTrack10InSelection.text = "BEST LAP: " + bestTrack10Time.text;
		bestTimeTrack11InSelection.text = "BEST LAP: " + bestTrack11Time.text;
		bestTimeTrack12InSelection.text = "BEST LAP: "+ bestTrack12Time.text;
		bestTimeTrack13InSelection.text = "BEST LAP: "+ bestTrack13Time.text;
		bestTimeTrack14InSelection.text = "BEST LAP: "+ bestTrack14Time.text;
		bestTimeTrack15InSelection.text = "BEST LAP: "+ bestTrack15Time.text;
		bestTimeTrack16InSelection.text = "BEST LAP: "+ bestTrack16Time.text;
		bestTimeTrack17InSelection.text = "BEST LAP: "+ bestTrack17Time.text;	
		
		// Total times use the same three-slot layout as best laps, track n reading slots 3(n-1) to
		// 3(n-1)+2.
		totalTimeTrack1InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[0], convertedTotalTimesData[1], convertedTotalTimesData[2]);
		totalTimeTrack2InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[3], convertedTotalTimesData[4], convertedTotalTimesData[5]);
		totalTimeTrack3InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[6], convertedTotalTimesData[7], convertedTotalTimesData[8]);
		totalTimeTrack4InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[9], convertedTotalTimesData[10], convertedTotalTimesData[11]);
		totalTimeTrack5InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[12], convertedTotalTimesData[13], convertedTotalTimesData[14]);
		totalTimeTrack6InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[15], convertedTotalTimesData[16], convertedTotalTimesData[17]);
		totalTimeTrack7InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[18], convertedTotalTimesData[19], convertedTotalTimesData[20]);
		totalTimeTrack8InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[21], convertedTotalTimesData[22], convertedTotalTimesData[23]);
		totalTimeTrack9InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[24], convertedTotalTimesData[25], convertedTotalTimesData[26]);
		totalTimeTrack10InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[27], convertedTotalTimesData[28], convertedTotalTimesData[29]);
		totalTimeTrack11InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[30], convertedTotalTimesData[31], convertedTotalTimesData[32]);
		totalTimeTrack12InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[33], convertedTotalTimesData[34], convertedTotalTimesData[35]);
		totalTimeTrack13InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[36], convertedTotalTimesData[37], convertedTotalTimesData[38]);
		totalTimeTrack14InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[39], convertedTotalTimesData[40], convertedTotalTimesData[41]);
		totalTimeTrack15InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[42], convertedTotalTimesData[43], convertedTotalTimesData[44]);
		totalTimeTrack16InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[45], convertedTotalTimesData[46], convertedTotalTimesData[47]);
		totalTimeTrack17InSelection.text = "Total Time: " + string.Format("{0:00}'{1:00}''{2:00}", convertedTotalTimesData[48], convertedTotalTimesData[49], convertedTotalTimesData[50]);
		
		// Update total credits
		
		totalCredits.text = loadedCredits.ToString();	
		// Both credit labels use loadedCredits, which changes only when LoadData runs.
		totalCreditsMenu.text = "Your Credits : " + loadedCredits.ToString();
		
	 }
	 
	 /// <summary>
	 /// Fills convertedBOATdata from BOATdata, so CheckBetterTime must have run first; otherwise it
	 /// converts the zeros BOATdata starts with.
	 /// </summary>
	 public void ConvertTimes()
	 {
		 // bestLapIndex is a field that only DeleteAllData resets, so this loop converts BOATdata
		 // only on its first call. A later call starts with bestLapIndex already at 17 and writes
		 // nothing. Each track's time fills three slots. For example, 83.47 seconds becomes
		 // 1, 23 and 4 at indices 3i, 3i+1 and 3i+2.
		 for(; bestLapIndex < BOATdata.Length; bestLapIndex++)
		 {
			// Calculate min, sec from total time		 
			tempTime = BOATdata[bestLapIndex];
					
			// Minutes come from dividing by 60 and truncating, seconds from the remainder, and the
			// last part keeps only the first decimal digit: 125.96 gives 2, 5 and 9, and the
			// hundredths are dropped.
			tempLapMin = (int)(tempTime / 60);					
			tempLapSec = (int)(tempTime % 60);
			tempLapFraction = (int)((tempTime * 10) % 10);				

			// Assign converted times to convertedBOATdata array
							
			convertedBOATdata[bestLapSlot] = tempLapMin; bestLapSlot++;
			// Each track moves bestLapSlot on by exactly three, so 17 tracks end it at 51, the
			// length of convertedBOATdata; the array sizes and the track count have to agree.
			convertedBOATdata[bestLapSlot] = tempLapSec; bestLapSlot++;
			convertedBOATdata[bestLapSlot] = tempLapFraction; bestLapSlot++;
			 
		 }
	 }
	 
	 public void ConvertTotalTimes()
	 {
		 // This uses the same one-shot pattern as ConvertTimes. The counters totalTimeIndex and
		 // totalTimeSlot persist, so a second call converts nothing and totalTimeSlot stays at 51
		 // until DeleteAllData resets them.
		 for(; totalTimeIndex < totalTimesData.Length; totalTimeIndex++)
		 {
			// Calculate min, sec from total time		 
			tempTime = totalTimesData[totalTimeIndex];
					
			// Same split as ConvertTimes, using the same scratch fields, but reading
			// totalTimesData into the private array; a total of 600.0 seconds gives 10, 0 and 0.
			tempLapMin = (int)(tempTime / 60);					
			tempLapSec = (int)(tempTime % 60);
			tempLapFraction = (int)((tempTime * 10) % 10);				

			// Assign converted times to local convertedTotalTimesData array
							
			convertedTotalTimesData[totalTimeSlot] = tempLapMin; totalTimeSlot++;
			convertedTotalTimesData[totalTimeSlot] = tempLapSec; totalTimeSlot++;
			convertedTotalTimesData[totalTimeSlot] = tempLapFraction; totalTimeSlot++;
			 
		 }
	 }

	
	 /// <summary>
	 /// Reads every key with the PlayerPrefs default, so a key never saved loads as 0 and displays
	 /// as 00'00''00. Lap parts and credits show as loaded at the next DisplayGUI, while best and
	 /// total times show only after CheckBetterTime and the Convert methods run again with reset
	 /// counters.
	 /// </summary>
	 public void LoadData()
	 {			
		// Lap times
		
		loadedLapData[0] = PlayerPrefs.GetInt("LapMinTrack1");
		// Key names number tracks from 1 while slots start at 0, so track n's minute, second and
		// fraction go to slots 3(n-1), 3(n-1)+1 and 3(n-1)+2; track 6 uses 15 to 17.
		loadedLapData[1] = PlayerPrefs.GetInt("LapSecTrack1");
		loadedLapData[2] = PlayerPrefs.GetInt("LapFractionTrack1");
		
		loadedLapData[3] = PlayerPrefs.GetInt("LapMinTrack2");
		loadedLapData[4] = PlayerPrefs.GetInt("LapSecTrack2");
		loadedLapData[5] = PlayerPrefs.GetInt("LapFractionTrack2");
		
		loadedLapData[6] = PlayerPrefs.GetInt("LapMinTrack3");
		loadedLapData[7] = PlayerPrefs.GetInt("LapSecTrack3");
		loadedLapData[8] = PlayerPrefs.GetInt("LapFractionTrack3");	
		
		loadedLapData[9] = PlayerPrefs.GetInt("LapMinTrack4");
		loadedLapData[10] = PlayerPrefs.GetInt("LapSecTrack4");
		loadedLapData[11] = PlayerPrefs.GetInt("LapFractionTrack4");
		
		loadedLapData[12] = PlayerPrefs.GetInt("LapMinTrack5");
		loadedLapData[13] = PlayerPrefs.GetInt("LapSecTrack5");
		loadedLapData[14] = PlayerPrefs.GetInt("LapFractionTrack5");
		
		loadedLapData[15] = PlayerPrefs.GetInt("LapMinTrack6");
		loadedLapData[16] = PlayerPrefs.GetInt("LapSecTrack6");
		loadedLapData[17] = PlayerPrefs.GetInt("LapFractionTrack6");

		loadedLapData[18] = PlayerPrefs.GetInt("LapMinTrack7");
		loadedLapData[19] = PlayerPrefs.GetInt("LapSecTrack7");
		loadedLapData[20] = PlayerPrefs.GetInt("LapFractionTrack7");
		
		loadedLapData[21] = PlayerPrefs.GetInt("LapMinTrack8");
		loadedLapData[22] = PlayerPrefs.GetInt("LapSecTrack8");
		loadedLapData[23] = PlayerPrefs.GetInt("LapFractionTrack8");
		
		loadedLapData[24] = PlayerPrefs.GetInt("LapMinTrack9");
		loadedLapData[25] = PlayerPrefs.GetInt("LapSecTrack9");
		loadedLapData[26] = PlayerPrefs.GetInt("LapFractionTrack9");
		
		loadedLapData[27] = PlayerPrefs.GetInt("LapMinTrack10");
		loadedLapData[28] = PlayerPrefs.GetInt("LapSecTrack10");
		loadedLapData[29] = PlayerPrefs.GetInt("LapFractionTrack10");
		
		loadedLapData[30] = PlayerPrefs.GetInt("LapMinTrack11");
		loadedLapData[31] = PlayerPrefs.GetInt("LapSecTrack11");
		loadedLapData[32] = PlayerPrefs.GetInt("LapFractionTrack11");
		
		loadedLapData[33] = PlayerPrefs.GetInt("LapMinTrack12");
		loadedLapData[34] = PlayerPrefs.GetInt("LapSecTrack12");
		loadedLapData[35] = PlayerPrefs.GetInt("LapFractionTrack12");
		
		loadedLapData[36] = PlayerPrefs.GetInt("LapMinTrack13");
		loadedLapData[37] = PlayerPrefs.GetInt("LapSecTrack13");
		loadedLapData[38] = PlayerPrefs.GetInt("LapFractionTrack13");
		
		loadedLapData[39] = PlayerPrefs.GetInt("LapMinTrack14");
		loadedLapData[40] = PlayerPrefs.GetInt("LapSecTrack14");
		loadedLapData[41] = PlayerPrefs.GetInt("LapFractionTrack14");
		
		loadedLapData[42] = PlayerPrefs.GetInt("LapMinTrack15");
		loadedLapData[43] = PlayerPrefs.GetInt("LapSecTrack15");
		loadedLapData[44] = PlayerPrefs.GetInt("LapFractionTrack15");
		
		loadedLapData[45] = PlayerPrefs.GetInt("LapMinTrack16");
		loadedLapData[46] = PlayerPrefs.GetInt("LapSecTrack16");
		loadedLapData[47] = PlayerPrefs.GetInt("LapFractionTrack16");
		
		loadedLapData[48] = PlayerPrefs.GetInt("LapMinTrack17");
		loadedLapData[49] = PlayerPrefs.GetInt("LapSecTrack17");
		loadedLapData[50] = PlayerPrefs.GetInt("LapFractionTrack17");							
			 
		// Best lap times
		
		CurrBestLaps[0] = PlayerPrefs.GetFloat("BestLapTrack1");
		// Best laps and total times are stored as one float of seconds per track, unlike the three
		// int keys per lap above, which is why only they pass through the Convert methods.
		CurrBestLaps[1] = PlayerPrefs.GetFloat("BestLapTrack2");
		CurrBestLaps[2] = PlayerPrefs.GetFloat("BestLapTrack3");
		CurrBestLaps[3] = PlayerPrefs.GetFloat("BestLapTrack4");
		CurrBestLaps[4] = PlayerPrefs.GetFloat("BestLapTrack5");
		CurrBestLaps[5] = PlayerPrefs.GetFloat("BestLapTrack6");
		CurrBestLaps[6] = PlayerPrefs.GetFloat("BestLapTrack7");
		CurrBestLaps[7] = PlayerPrefs.GetFloat("BestLapTrack8");
		CurrBestLaps[8] = PlayerPrefs.GetFloat("BestLapTrack9");
		CurrBestLaps[9] = PlayerPrefs.GetFloat("BestLapTrack10");
		CurrBestLaps[10] = PlayerPrefs.GetFloat("BestLapTrack11");
		CurrBestLaps[11] = PlayerPrefs.GetFloat("BestLapTrack12");
		CurrBestLaps[12] = PlayerPrefs.GetFloat("BestLapTrack13");
		CurrBestLaps[13] = PlayerPrefs.GetFloat("BestLapTrack14");
		CurrBestLaps[14] = PlayerPrefs.GetFloat("BestLapTrack15");
		CurrBestLaps[15] = PlayerPrefs.GetFloat("BestLapTrack16");
		CurrBestLaps[16] = PlayerPrefs.GetFloat("BestLapTrack17");		 

		// Total times
		
		totalTimesData[0] = PlayerPrefs.GetFloat("TotalTimeTrack1");
		totalTimesData[1] = PlayerPrefs.GetFloat("TotalTimeTrack2");
		totalTimesData[2] = PlayerPrefs.GetFloat("TotalTimeTrack3");
		totalTimesData[3] = PlayerPrefs.GetFloat("TotalTimeTrack4");
		totalTimesData[4] = PlayerPrefs.GetFloat("TotalTimeTrack5");
		totalTimesData[5] = PlayerPrefs.GetFloat("TotalTimeTrack6");
		totalTimesData[6] = PlayerPrefs.GetFloat("TotalTimeTrack7");
		totalTimesData[7] = PlayerPrefs.GetFloat("TotalTimeTrack8");
		totalTimesData[8] = PlayerPrefs.GetFloat("TotalTimeTrack9");
		totalTimesData[9] = PlayerPrefs.GetFloat("TotalTimeTrack10");
		totalTimesData[10] = PlayerPrefs.GetFloat("TotalTimeTrack11");
		totalTimesData[11] = PlayerPrefs.GetFloat("TotalTimeTrack12");
		totalTimesData[12] = PlayerPrefs.GetFloat("TotalTimeTrack13");
		totalTimesData[13] = PlayerPrefs.GetFloat("TotalTimeTrack14");
		totalTimesData[14] = PlayerPrefs.GetFloat("TotalTimeTrack15");
		totalTimesData[15] = PlayerPrefs.GetFloat("TotalTimeTrack16");
		totalTimesData[16] = PlayerPrefs.GetFloat("TotalTimeTrack17");
		
		// Total credits
		
		loadedCredits = PlayerPrefs.GetInt("TotalScore");
	 }
	 
	 public void DeleteAllData()
	 {		 
		// This wipes every PlayerPrefs key for the game, not only the keys read here. LoadData
		// then refills the arrays with zeros, and the best and total times are converted again
		// from the start, so the labels show the cleared times at the next DisplayGUI.
		PlayerPrefs.DeleteAll();
		// CheckBetterTime then sets each BOATdata slot to the reloaded zero, since a loaded zero
		// replaces any stored time.
		LoadData();
		CheckBetterTime();
		// This reset must come before the Convert calls; without it both loops would start at 17
		// and leave the converted arrays holding the old times.
		bestLapIndex = bestLapSlot = totalTimeIndex = totalTimeSlot = 0;
		ConvertTimes();
		ConvertTotalTimes();
		// SendMessage calls CheckData on each component of SavedPrefencesLink that has it, and
		// DontRequireReceiver lets the call pass silently when none does. It runs after the arrays
		// are rebuilt, so any receiver sees storage already cleared.
		SavedPrefencesLink.SendMessage("CheckData", SendMessageOptions.DontRequireReceiver);
	 }
 }
