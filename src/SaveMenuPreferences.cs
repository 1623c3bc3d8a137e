/*
 * Restores and updates saved unlock state for a menu of six ships and seventeen tracks, keeping it
 * in PlayerPrefs. On Start, an optional debug switch first writes every track flag to 1 or 0.
 * CheckData then reads each ship and track key and sends "Activate" to the matching menu object
 * whenever the stored value is exactly 1. BuyShip spends from the "TotalScore" key and, when the
 * score covers the price, saves the new score, activates the ship object and sets its bought flag,
 * so a later CheckData shows the ship again. tempCredits and tempValue are scratch fields that
 * these methods reuse.
 */
using UnityEngine;

[System.Serializable]
public class SaveMenuPreferences : MonoBehaviour {
	/// <summary>
	/// When set, Start overwrites every saved track flag before CheckData reads them, so saved
	/// track progress is replaced on each run.
	/// </summary>
	public bool debug;
	public bool AllTracksActive;
	/// <summary>
	/// Public and without an initializer, so unless it is set in the Inspector it is 0. BuyShip(1)
	/// then succeeds whenever the stored score is not negative.
	/// </summary>
	public int ship1Price;
	public GameObject menuShip1;
	/// <summary>
	/// Prices for ships 2 to 6 are private, so they are fixed here and cannot be changed in the
	/// Inspector. BuyShip compares them against the stored score.
	/// </summary>
	private int ship2Price = 2500;
	public GameObject menuShip2;
	private int ship3Price = 3500;
	public GameObject menuShip3;
	private int ship4Price = 5000;
	public GameObject menuShip4;
	private int ship5Price = 8000;
	public GameObject menuShip5;
	private int ship6Price = 12000;
	public GameObject menuShip6;
	/// <summary>
	/// CheckTrack maps track numbers 1 to 17 onto these objects. Each one must be assigned, or
	/// SendMessage throws when that track's saved flag is 1.
	/// </summary>
	public GameObject menuTrack1;
	public GameObject menuTrack2;
	public GameObject menuTrack3;
	public GameObject menuTrack4;
	public GameObject menuTrack5;
	public GameObject menuTrack6;
	public GameObject menuTrack7;
	public GameObject menuTrack8;
	public GameObject menuTrack9;
	public GameObject menuTrack10;
	public GameObject menuTrack11;
	public GameObject menuTrack12;
	public GameObject menuTrack13;
	public GameObject menuTrack14;
	public GameObject menuTrack15;
	public GameObject menuTrack16;
	public GameObject menuTrack17;
	/// <summary>
	/// Scratch values that only hold a number between a PlayerPrefs read and its use inside a
	/// single method call.
	/// </summary>
	private int tempCredits;
	private int tempValue;

	public virtual void Awake()
	{
		// Caps rendering at 60 frames per second. It is set in Awake, so it is in place before
		// this component's Start runs.
		Application.targetFrameRate = 60;
	}

	public virtual void Start()
	{
		// The debug writes must come before CheckData so that the forced values are the ones it
		// reads.
		if (this.debug)
		{
			if (this.AllTracksActive)
			{
				// AllTracksActive chooses 1, which shows every track, or 0. With 0, CheckData
				// activates no track.
				this.AllTracks(1);
			}
			else
			{
				this.AllTracks(0);
			}
		}
		this.CheckData();
	}

	public virtual void CheckData()
	{
		// GetInt returns 0 for a missing key, so on a fresh install no ship or track is activated.
		this.tempValue = PlayerPrefs.GetInt("Ship1Buyed");
		this.CheckShip(1, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Ship2Buyed");
		this.CheckShip(2, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Ship3Buyed");
		this.CheckShip(3, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Ship4Buyed");
		this.CheckShip(4, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Ship5Buyed");
		this.CheckShip(5, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Ship6Buyed");
		this.CheckShip(6, this.tempValue);
		// Tracks follow the same pattern as ships: one key per track, and only a stored 1
		// activates it.
		this.tempValue = PlayerPrefs.GetInt("Track1IsActive");
		this.CheckTrack(1, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track2IsActive");
		this.CheckTrack(2, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track3IsActive");
		this.CheckTrack(3, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track4IsActive");
		this.CheckTrack(4, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track5IsActive");
		this.CheckTrack(5, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track6IsActive");
		this.CheckTrack(6, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track7IsActive");
		this.CheckTrack(7, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track8IsActive");
		this.CheckTrack(8, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track9IsActive");
		this.CheckTrack(9, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track10IsActive");
		this.CheckTrack(10, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track11IsActive");
		this.CheckTrack(11, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track12IsActive");
		this.CheckTrack(12, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track13IsActive");
		this.CheckTrack(13, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track14IsActive");
		this.CheckTrack(14, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track15IsActive");
		this.CheckTrack(15, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track16IsActive");
		this.CheckTrack(16, this.tempValue);
		this.tempValue = PlayerPrefs.GetInt("Track17IsActive");
		this.CheckTrack(17, this.tempValue);
	}

	/// <summary>
	/// Example with ship 2: if TotalScore is 3000, then 3000 &gt;= 2500 passes, 500 is written
	/// back, menuShip2 gets Activate, and Ship2Buyed becomes 1. If TotalScore is 2000, nothing
	/// changes. Numbers outside 1 to 6 do nothing. The bought flag is not consulted here, so every
	/// call that passes the check deducts the price again.
	/// </summary>
	public virtual void BuyShip(int ship)
	{
		switch (ship)
		{
			case 1:
				// The score is re-read from PlayerPrefs on each purchase rather than cached, so it
				// reflects any earlier purchase or score change.
				this.tempCredits = PlayerPrefs.GetInt("TotalScore");
				if (this.tempCredits >= this.ship1Price)
				{
					this.tempCredits -= this.ship1Price;
					// The reduced score is written back right away, so it is already saved when
					// the ship is activated and flagged.
					PlayerPrefs.SetInt("TotalScore", this.tempCredits);
					this.menuShip1.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
					PlayerPrefs.SetInt("Ship1Buyed", 1);
				}
				break;
			case 2:
				this.tempCredits = PlayerPrefs.GetInt("TotalScore");
				if (this.tempCredits >= this.ship2Price)
				{
					this.tempCredits -= this.ship2Price;
					PlayerPrefs.SetInt("TotalScore", this.tempCredits);
					this.menuShip2.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
					PlayerPrefs.SetInt("Ship2Buyed", 1);
				}
				break;
			case 3:
				this.tempCredits = PlayerPrefs.GetInt("TotalScore");
				if (this.tempCredits >= this.ship3Price)
				{
					this.tempCredits -= this.ship3Price;
					PlayerPrefs.SetInt("TotalScore", this.tempCredits);
					this.menuShip3.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
					PlayerPrefs.SetInt("Ship3Buyed", 1);
				}
				break;
			case 4:
				this.tempCredits = PlayerPrefs.GetInt("TotalScore");
				if (this.tempCredits >= this.ship4Price)
				{
					this.tempCredits -= this.ship4Price;
					PlayerPrefs.SetInt("TotalScore", this.tempCredits);
					this.menuShip4.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
					PlayerPrefs.SetInt("Ship4Buyed", 1);
				}
				break;
			case 5:
				this.tempCredits = PlayerPrefs.GetInt("TotalScore");
				if (this.tempCredits >= this.ship5Price)
				{
					this.tempCredits -= this.ship5Price;
					PlayerPrefs.SetInt("TotalScore", this.tempCredits);
					this.menuShip5.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
					PlayerPrefs.SetInt("Ship5Buyed", 1);
				}
				break;
			case 6:
				this.tempCredits = PlayerPrefs.GetInt("TotalScore");
				if (this.tempCredits >= this.ship6Price)
				{
					this.tempCredits -= this.ship6Price;
					PlayerPrefs.SetInt("TotalScore", this.tempCredits);
					this.menuShip6.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
					PlayerPrefs.SetInt("Ship6Buyed", 1);
				}
				break;
		}
	}

	/// <summary>
	/// Only a value of exactly 1 activates the ship. Any other value, such as 0 or 2, leaves the
	/// object as it is, and nothing here ever deactivates a ship. Numbers outside 1 to 6 are
	/// ignored.
	/// </summary>
	public virtual void CheckShip(int ship, int isActive)
	{
		switch (ship)
		{
			case 1:
				if (isActive == 1)
				{
					this.menuShip1.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 2:
				if (isActive == 1)
				{
					this.menuShip2.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 3:
				if (isActive == 1)
				{
					this.menuShip3.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 4:
				if (isActive == 1)
				{
					this.menuShip4.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 5:
				if (isActive == 1)
				{
					this.menuShip5.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 6:
				if (isActive == 1)
				{
					this.menuShip6.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
		}
	}

	/// <summary>
	/// Works like CheckShip but over tracks 1 to 17. A value of 1 sends Activate, any other value
	/// does nothing, and track numbers outside that range are ignored.
	/// </summary>
	public virtual void CheckTrack(int track, int isActive)
	{
		switch (track)
		{
			case 1:
				if (isActive == 1)
				{
					this.menuTrack1.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 2:
				if (isActive == 1)
				{
					this.menuTrack2.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 3:
				if (isActive == 1)
				{
					this.menuTrack3.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 4:
				if (isActive == 1)
				{
					this.menuTrack4.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 5:
				if (isActive == 1)
				{
					this.menuTrack5.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 6:
				if (isActive == 1)
				{
					this.menuTrack6.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 7:
				if (isActive == 1)
				{
					this.menuTrack7.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 8:
				if (isActive == 1)
				{
					this.menuTrack8.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 9:
				if (isActive == 1)
				{
					this.menuTrack9.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 10:
				if (isActive == 1)
				{
					this.menuTrack10.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 11:
				if (isActive == 1)
				{
					this.menuTrack11.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 12:
				if (isActive == 1)
				{
					this.menuTrack12.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 13:
				if (isActive == 1)
				{
					this.menuTrack13.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 14:
				if (isActive == 1)
				{
					this.menuTrack14.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 15:
				if (isActive == 1)
				{
					this.menuTrack15.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 16:
				if (isActive == 1)
				{
					this.menuTrack16.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case 17:
				if (isActive == 1)
				{
					this.menuTrack17.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
				}
				break;
		}
	}

	/// <summary>
	/// Writes the same value to all seventeen track keys. It sends no messages itself, so the menu
	/// only changes when CheckData runs afterwards. Any value other than 1 makes CheckData skip
	/// every track.
	/// </summary>
	public virtual void AllTracks(int val)
	{
		PlayerPrefs.SetInt("Track1IsActive", val);
		PlayerPrefs.SetInt("Track2IsActive", val);
		PlayerPrefs.SetInt("Track3IsActive", val);
		PlayerPrefs.SetInt("Track4IsActive", val);
		PlayerPrefs.SetInt("Track5IsActive", val);
		PlayerPrefs.SetInt("Track6IsActive", val);
		PlayerPrefs.SetInt("Track7IsActive", val);
		PlayerPrefs.SetInt("Track8IsActive", val);
		PlayerPrefs.SetInt("Track9IsActive", val);
		PlayerPrefs.SetInt("Track10IsActive", val);
		PlayerPrefs.SetInt("Track11IsActive", val);
		PlayerPrefs.SetInt("Track12IsActive", val);
		PlayerPrefs.SetInt("Track13IsActive", val);
		PlayerPrefs.SetInt("Track14IsActive", val);
		PlayerPrefs.SetInt("Track15IsActive", val);
		PlayerPrefs.SetInt("Track16IsActive", val);
		PlayerPrefs.SetInt("Track17IsActive", val);
	}
}
