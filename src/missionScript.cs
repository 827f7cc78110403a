/*
 * Runs the mission-selection window for ten special missions. Each mission unlocks once the saved
 * flight time reaches its threshold. The window shows a countdown for each mission's cooldown. A
 * launch writes that mission's settings into PlayerPrefs and loads its scene. The thresholds come
 * from DataBaseXML in Awake. Start loads the saved cooldown end times, then runs unlockByHours to
 * set the specialN flags and build missionsList, and only then counts those flags for the badge.
 * Each launch handler starts a purchase if the mission's flag is not 1, and only pulses its label
 * while the cooldown runs. Update refreshes the countdown labels while openMission and ok hold the
 * MissionOpen flag that gates it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Mission indices start at 0 in the arrays, in the missioncooldown keys and in missionStruct. The
/// specialN flags and the special_N purchase ids start at 1. So mission index i always pairs with
/// flag special(i+1).
/// </summary>
public class missionScript : MonoBehaviour {

	/// <summary>
	/// Set in Awake to the component that woke most recently, so if the scene holds more than one,
	/// the last one wins.
	/// </summary>
	public static missionScript instance;

	/// <summary>
	/// Flight-time thresholds that unlockByHours compares with the saved float "time". A mission
	/// unlocks when time is greater than or equal to its threshold, so time 20 with a threshold of
	/// 20 already unlocks it.
	/// </summary>
	public float MISSION1TIME = 20;
	public float MISSION2TIME = 70;
	public float MISSION3TIME = 105;
	public float MISSION4TIME = 311;
	public float MISSION5TIME = 325;
	public float MISSION6TIME = 364;
	public float MISSION7TIME = 445;
	public float MISSION8TIME = 820;
	public float MISSION9TIME = 897;
	public float MISSION10TIME = 1015;

	/// <summary>
	/// PlayerPrefs key set to 1 on the first real launch of russiaIsrael. No other handler here
	/// writes it.
	/// </summary>
	public const string DID_FIRST_MISSION= "didfirst";
	/// <summary>
	/// Sets the size of CoolDownDates and the loop bound in getCoolDownDates. The per-mission
	/// arrays and the ten blocks of unlockByHours all assume indices 0 to 9.
	/// </summary>
	public const int NUM_OF_MISSIONS = 10;

	/// <summary>
	/// Found on the Main Camera in Start. This script sets its windowOpen and loading fields
	/// directly, but sets MissionOpen through mapLogic.instance instead.
	/// </summary>
	private mapLogic map;
	/// <summary>
	/// Played when the window opens or closes; ging is played only when a launch goes ahead.
	/// </summary>
	public AudioClip click;
	public AudioClip ging;

	public GameObject missionCan;
	public GameObject mainCan;
	public GameObject loading;
	/// <summary>
	/// lockedIcons[i] is hidden once special(i+1) is 1. An icon that has been hidden is never shown
	/// again.
	/// </summary>
	public GameObject[] lockedIcons;
	/// <summary>
	/// Progress labels for missions not yet unlocked by flight time, showing the current time over
	/// the threshold.
	/// </summary>
	public Text[] houreToUnlockTexts;
	public Text timeText;
	public Text notifTxt;
	public Image notifImage;

	/// <summary>
	/// Countdown labels indexed by mission. A label is activated only when its mission unlocks by
	/// flight time. It pulses when a launch is refused during cooldown.
	/// </summary>
	public Text[] CoolDownTexts;
	/// <summary>
	/// Cooldown length per mission, in minutes, added to the moment of launch. A value of 0 makes
	/// the mission ready again at once.
	/// </summary>
	public int[] CoolDownTimeAdd;
	/// <summary>
	/// Cooldown end times read once in Start. A launch writes its new end time only to PlayerPrefs,
	/// so this array catches up only the next time Start runs.
	/// </summary>
	private DateTime[] CoolDownDates;

	//Timer
	private bool finishUnlockByHours = false;
	/// <summary>
	/// One entry per mission unlocked by flight time: its index, its countdown label and the
	/// cooldown end time read from PlayerPrefs. cooldownDifference holds the time left at the
	/// moment of reading. Update works out the time left again from date on every frame.
	/// </summary>
	struct MissionsDatesStruct
	{
		public int num;
		public Text txt;
		public DateTime date;
		public TimeSpan cooldownDifference;
	}
	/// <summary>
	/// Filled only by unlockByHours, in mission order. It holds just the missions whose threshold
	/// had been reached when Start ran.
	/// </summary>
	private List<MissionsDatesStruct> missionsList;



	//prices
	public Text[] priceTexts;


	void Awake()
	{
		instance = this;
		// This runs in Awake so the thresholds are ready before any Start. It relies on
		// DataBaseXML.instance already being loaded with at least ten missionsTime entries. The
		// inspector values of the MISSIONnTIME fields are always overwritten.
		getMissionsTimes ();
	}

	/// <summary>
	/// unlockByHours adds to missionsList, so the list must be created before that call.
	/// </summary>
	void Start ()
	{
		// Looks the camera up by name. If no object is called Main Camera, Find returns null and
		// GetComponent throws a NullReferenceException here.
		map = GameObject.Find ("Main Camera").GetComponent <mapLogic>();
		// Shows the saved flight time with default float formatting, for example 12.5, and 0 when
		// the key is absent.
		timeText.text = PlayerPrefs.GetFloat ("time", 0).ToString ();
		missionsList = new List<MissionsDatesStruct> ();
		// Sized to NUM_OF_MISSIONS so that getCoolDownDates can fill every slot.
		CoolDownDates = new DateTime[NUM_OF_MISSIONS];
		getCoolDownDates ();
		// unlockByHours writes the specialN flags that ActivateNotif counts, so it must run
		// first.
		unlockByHours ();
		ActivateNotif ();
	}

	/// <summary>
	/// Copies missionsTime entries 0 to 9 into the ten thresholds in order. If the collection holds
	/// fewer than ten entries, the indexer throws, and the thresholds after the missing entry keep
	/// their earlier values.
	/// </summary>
	private void getMissionsTimes()
	{
		MISSION1TIME =	DataBaseXML.instance.missionsTime [0];
		MISSION2TIME =	DataBaseXML.instance.missionsTime [1];
		MISSION3TIME =	DataBaseXML.instance.missionsTime [2];
		MISSION4TIME =	DataBaseXML.instance.missionsTime [3];
		MISSION5TIME =	DataBaseXML.instance.missionsTime [4];
		MISSION6TIME =	DataBaseXML.instance.missionsTime [5];
		MISSION7TIME =	DataBaseXML.instance.missionsTime [6];
		MISSION8TIME =	DataBaseXML.instance.missionsTime [7];
		MISSION9TIME =	DataBaseXML.instance.missionsTime [8];
		MISSION10TIME =	DataBaseXML.instance.missionsTime [9]; 
	}

	/// <summary>
	/// For each mission index, reads the end time saved as a DateTime.ToBinary string under
	/// missioncooldown plus the index, for example missioncooldown0. A missing key falls back to
	/// the current time. So a mission that was never launched has an end time in the past by the
	/// time its button is pressed.
	/// </summary>
	private void getCoolDownDates ()
	{
		for (int i = 0; i < NUM_OF_MISSIONS; i++)
		{
			// Convert.ToInt64 throws if the stored string is not a whole number in long range.
			long temp = Convert.ToInt64(PlayerPrefs.GetString("missioncooldown" + i, DateTime.Now.ToBinary().ToString()));
			CoolDownDates[i] = DateTime.FromBinary(temp);
		}
	}

	/// <summary>
	/// Checks the ten thresholds one after another with the same block, so any change must be
	/// repeated in each of them. A threshold that is reached sets specialN to 1, shows that
	/// mission's countdown label and adds a missionsList entry. This method never sets a flag back
	/// to 0. A threshold that is not reached writes a progress label instead. Each threshold is
	/// checked on its own, so a mission can unlock before an earlier one if the database values are
	/// not ascending.
	/// </summary>
	private void unlockByHours()
	{
		// The saved time is read again for every check, but nothing in this method changes it, so
		// all ten checks see the same value.
		if (PlayerPrefs.GetFloat ("time", 0) >= MISSION1TIME) {
			PlayerPrefs.SetInt ("special1", 1);
			MissionsDatesStruct t = new MissionsDatesStruct();
			t.num = 0;
			// CoolDownTexts needs at least ten entries. Only this kind of block activates a label,
			// so a mission unlocked by purchase alone keeps its countdown label hidden.
			t.txt = CoolDownTexts[0];
			t.txt.gameObject.SetActive(true);
			// Reads the same key that getCoolDownDates read, with the same fallback to now.
			long temp = Convert.ToInt64(PlayerPrefs.GetString("missioncooldown" + t.num, DateTime.Now.ToBinary().ToString()));
			t.date = DateTime.FromBinary(temp);
			// Time left at the moment of reading; it is negative once the cooldown has passed.
			t.cooldownDifference = t.date.Subtract(DateTime.Now);
			missionsList.Add (t);
		} else {
			// Shows the saved time to one decimal over the threshold. Time 12.34 with threshold 20
			// shows 12.3/20.
			houreToUnlockTexts[0].text = PlayerPrefs.GetFloat ("time", 0).ToString("f1") + "/" + MISSION1TIME.ToString ();
		}
		
		// Same block for index 1. The blocks differ only in threshold, flag, index and label.
		if (PlayerPrefs.GetFloat ("time", 0) >= MISSION2TIME) {
			PlayerPrefs.SetInt ("special2", 1);
			MissionsDatesStruct t = new MissionsDatesStruct();
			t.num = 1;
			t.txt = CoolDownTexts[1];
			t.txt.gameObject.SetActive(true);
			long temp = Convert.ToInt64(PlayerPrefs.GetString("missioncooldown" + t.num, DateTime.Now.ToBinary().ToString()));
			t.date = DateTime.FromBinary(temp);
			t.cooldownDifference = t.date.Subtract(DateTime.Now);
			missionsList.Add (t);
		} else {
			houreToUnlockTexts[1].text = PlayerPrefs.GetFloat ("time", 0).ToString("f1") + "/" + MISSION2TIME.ToString ();
		}
		
		if (PlayerPrefs.GetFloat ("time", 0) >= MISSION3TIME) {
			PlayerPrefs.SetInt ("special3", 1);
			MissionsDatesStruct t = new MissionsDatesStruct();
			t.num = 2;
			t.txt = CoolDownTexts[2];
			t.txt.gameObject.SetActive(true);
			long temp = Convert.ToInt64(PlayerPrefs.GetString("missioncooldown" + t.num, DateTime.Now.ToBinary().ToString()));
			t.date = DateTime.FromBinary(temp);
			t.cooldownDifference = t.date.Subtract(DateTime.Now);
			missionsList.Add (t);
		} else {
			houreToUnlockTexts[2].text = PlayerPrefs.GetFloat ("time", 0).ToString("f1") + "/" + MISSION3TIME.ToString ();
		}
		
		if (PlayerPrefs.GetFloat ("time", 0) >= MISSION4TIME) {
			PlayerPrefs.SetInt ("special4", 1);
			MissionsDatesStruct t = new MissionsDatesStruct();
			t.num = 3;
			t.txt = CoolDownTexts[3];
			t.txt.gameObject.SetActive(true);
			long temp = Convert.ToInt64(PlayerPrefs.GetString("missioncooldown" + t.num, DateTime.Now.ToBinary().ToString()));
			t.date = DateTime.FromBinary(temp);
			t.cooldownDifference = t.date.Subtract(DateTime.Now);
			missionsList.Add (t);
		} else {
			houreToUnlockTexts[3].text = PlayerPrefs.GetFloat ("time", 0).ToString("f1") + "/" + MISSION4TIME.ToString ();
		}
		
		if (PlayerPrefs.GetFloat ("time", 0) >= MISSION5TIME) {
			PlayerPrefs.SetInt ("special5", 1);
			MissionsDatesStruct t = new MissionsDatesStruct();
			t.num = 4;
			t.txt = CoolDownTexts[4];
			t.txt.gameObject.SetActive(true);
			long temp = Convert.ToInt64(PlayerPrefs.GetString("missioncooldown" + t.num, DateTime.Now.ToBinary().ToString()));
			t.date = DateTime.FromBinary(temp);
			t.cooldownDifference = t.date.Subtract(DateTime.Now);
			missionsList.Add (t);
		} else {
			houreToUnlockTexts[4].text = PlayerPrefs.GetFloat ("time", 0).ToString("f1") + "/" + MISSION5TIME.ToString ();
		}
		
		if (PlayerPrefs.GetFloat ("time", 0) >= MISSION6TIME) {
			PlayerPrefs.SetInt ("special6", 1);
			MissionsDatesStruct t = new MissionsDatesStruct();
			t.num = 5;
			t.txt = CoolDownTexts[5];
			t.txt.gameObject.SetActive(true);
			long temp = Convert.ToInt64(PlayerPrefs.GetString("missioncooldown" + t.num, DateTime.Now.ToBinary().ToString()));
			t.date = DateTime.FromBinary(temp);
			t.cooldownDifference = t.date.Subtract(DateTime.Now);
			missionsList.Add (t);
		} else {
			houreToUnlockTexts[5].text = PlayerPrefs.GetFloat ("time", 0).ToString("f1") + "/" + MISSION6TIME.ToString ();
		}
		
		if (PlayerPrefs.GetFloat ("time", 0) >= MISSION7TIME) {
			PlayerPrefs.SetInt ("special7", 1);
			MissionsDatesStruct t = new MissionsDatesStruct();
			t.num = 6;
			t.txt = CoolDownTexts[6];
			t.txt.gameObject.SetActive(true);
			long temp = Convert.ToInt64(PlayerPrefs.GetString("missioncooldown" + t.num, DateTime.Now.ToBinary().ToString()));
			t.date = DateTime.FromBinary(temp);
			t.cooldownDifference = t.date.Subtract(DateTime.Now);
			missionsList.Add (t);
		} else {
			houreToUnlockTexts[6].text = PlayerPrefs.GetFloat ("time", 0).ToString("f1") + "/" + MISSION7TIME.ToString ();
		}
		
		if (PlayerPrefs.GetFloat ("time", 0) >= MISSION8TIME) {
			PlayerPrefs.SetInt ("special8", 1);
			MissionsDatesStruct t = new MissionsDatesStruct();
			t.num = 7;
			t.txt = CoolDownTexts[7];
			t.txt.gameObject.SetActive(true);
			Debug.Log ("Im In 8");
			long temp = Convert.ToInt64(PlayerPrefs.GetString("missioncooldown" + t.num, DateTime.Now.ToBinary().ToString()));
			t.date = DateTime.FromBinary(temp);
			t.cooldownDifference = t.date.Subtract(DateTime.Now);
			missionsList.Add (t);
		} else {
			houreToUnlockTexts[7].text = PlayerPrefs.GetFloat ("time", 0).ToString("f1") + "/" + MISSION8TIME.ToString ();
		}
		
		if (PlayerPrefs.GetFloat ("time", 0) >= MISSION9TIME) {
			PlayerPrefs.SetInt ("special9", 1);
			MissionsDatesStruct t = new MissionsDatesStruct();
			t.num = 8;
			t.txt = CoolDownTexts[8];
			t.txt.gameObject.SetActive(true);
			long temp = Convert.ToInt64(PlayerPrefs.GetString("missioncooldown" + t.num, DateTime.Now.ToBinary().ToString()));
			t.date = DateTime.FromBinary(temp);
			t.cooldownDifference = t.date.Subtract(DateTime.Now);
			missionsList.Add (t);
		} else {
			houreToUnlockTexts[8].text = PlayerPrefs.GetFloat ("time", 0).ToString("f1") + "/" + MISSION9TIME.ToString ();
		}
		
		if (PlayerPrefs.GetFloat ("time", 0) >= MISSION10TIME) {
			PlayerPrefs.SetInt ("special10", 1);
			MissionsDatesStruct t = new MissionsDatesStruct();
			t.num = 9;
			t.txt = CoolDownTexts[9];
			t.txt.gameObject.SetActive(true);
			long temp = Convert.ToInt64(PlayerPrefs.GetString("missioncooldown" + t.num, DateTime.Now.ToBinary().ToString()));
			t.date = DateTime.FromBinary(temp);
			t.cooldownDifference = t.date.Subtract(DateTime.Now);
			missionsList.Add (t);
		} else {
			houreToUnlockTexts[9].text = PlayerPrefs.GetFloat ("time", 0).ToString("f1") + "/" + MISSION10TIME.ToString ();
		}
		// Set only after all ten blocks have run, so Update never walks a half-built list.
		finishUnlockByHours = true;
	}
	
	/// <summary>
	/// Counts how many of the ten specialN flags equal 1 in PlayerPrefs and shows that number on
	/// the badge. For example, flags 1, 2 and 5 set gives the text 3. With no flag set, the badge
	/// is left as it was rather than hidden.
	/// </summary>
	public void ActivateNotif()
	{
		int count = 0;
		bool wasActivated = false;
		
		if (PlayerPrefs.GetInt ("special1", 0) == 1) {
			wasActivated = true;
			count++;
		}
		
		if (PlayerPrefs.GetInt ("special2", 0) == 1) {
			wasActivated = true;
			count++;
		}
		
		if (PlayerPrefs.GetInt ("special3", 0) == 1) {
			wasActivated = true;
			count++;
		}
		
		if (PlayerPrefs.GetInt ("special4", 0) == 1) {
			wasActivated = true;
			count++;
		}
		
		if (PlayerPrefs.GetInt ("special5", 0) == 1) {
			wasActivated = true;
			count++;
		}
		
		if (PlayerPrefs.GetInt ("special6", 0) == 1) {
			wasActivated = true;
			count++;
		}
		
		if (PlayerPrefs.GetInt ("special7", 0) == 1) {
			wasActivated = true;
			count++;
		}
		
		if (PlayerPrefs.GetInt ("special8", 0) == 1) {
			wasActivated = true;
			count++;
		}
		
		if (PlayerPrefs.GetInt ("special9", 0) == 1) {
			wasActivated = true;
			count++;
		}
		
		if (PlayerPrefs.GetInt ("special10", 0) == 1) {
			wasActivated = true;
			count++;
		}

		// wasActivated is true exactly when count is above zero.
		if (wasActivated) {
			notifTxt.text = count.ToString ();
			notifImage.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The loop runs to lockedIcons.Length, not NUM_OF_MISSIONS. Icon i is checked against flag
	/// special(i+1), so the icon order must match the mission order.
	/// </summary>
	public void arrangeIcons()
	{
		var amount = lockedIcons.Length;
		for (int i = 0; i < amount; i++)
		{
			if (PlayerPrefs.GetInt("special" + (i + 1), 0) == 1)
			{
				lockedIcons[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Opens the window. MissionOpen lets Update refresh the countdowns, the icons are brought up
	/// to date, and the main canvas is swapped for the mission canvas.
	/// </summary>
	public void openMission()
	{
		mapLogic.instance.MissionOpen = true;
		AudioSource.PlayClipAtPoint(click, this.transform.position);
		arrangeIcons ();
		map.windowOpen = true;
		mainCan.SetActive (false);
		missionCan.SetActive (true);

		// Analytics data built from saved values turned into strings. Missing keys report their
		// defaults: 1 for tier and activeMissions, and 0 for the rest. Dictionary.Add throws on a
		// duplicate key, so each name may appear only once.
		Dictionary<string,string> parameters = new Dictionary<string,string> ();
		parameters.Add ("currentFlightHours",PlayerPrefs.GetFloat ("time", 0).ToString ());
		parameters.Add ("currentMoney",PlayerPrefs.GetInt ("money", 0).ToString ());
		parameters.Add ("maxTierUnlocked",PlayerPrefs.GetInt ("tier", 1).ToString ());
		parameters.Add ("currentActiveMissions",PlayerPrefs.GetInt ("activeMissions", 1).ToString ());
		parameters.Add ("totalRealMoneySpent",PlayerPrefs.GetInt ("moneySpent", 0).ToString ());
		parameters.Add ("sessionNum", PlayerPrefs.GetInt ("session", 0).ToString ());
		AnalyticsManager.LogEvent ("missionsScreen",parameters);
	}

	/// <summary>
	/// Reverses openMission. Clearing MissionOpen stops Update from refreshing the labels, and the
	/// canvases are swapped back.
	/// </summary>
	public void ok()
	{
		mapLogic.instance.MissionOpen = false;
		AudioSource.PlayClipAtPoint(click, this.transform.position);
		map.windowOpen = false;
		missionCan.SetActive (false);
		mainCan.SetActive (true);
	}

	/// <summary>
	/// Launch handler for mission index 0, flag special1. The other nine handlers take the same
	/// three-way path with their own index and values. A locked mission starts a purchase. A
	/// mission whose cooldown has ended launches. Otherwise the mission's label pulses.
	/// </summary>
	public void russiaIsrael()
	{
		// A locked mission starts the purchase of product special_1 and returns; nothing else in
		// the handler runs.
		if (PlayerPrefs.GetInt ("special1", 0) != 1) {
			Prime31IAPManager.instance.StartPurcahse ("special_1");
						return;
				}
		// Ready when the end time is now or earlier; a difference of exactly 0 counts as ready.
		// The end time comes from CoolDownDates, which was read at scene start.
		if (CoolDownDates[0].Subtract(DateTime.Now).TotalSeconds <=0) {
			// The new end time is now plus CoolDownTimeAdd[0] minutes. It is saved as a ToBinary
			// string, the format getCoolDownDates reads. With 30 minutes, a launch at 14:00 stores
			// an end time of 14:30.
			DateTime tempDate = DateTime.Now;
			tempDate = tempDate.AddMinutes(CoolDownTimeAdd[0]);
			PlayerPrefs.SetString("missioncooldown" + 0, tempDate.ToBinary().ToString ());
			// Marks the first launch; the check only skips writing the same value again.
			if(PlayerPrefs.GetInt(DID_FIRST_MISSION, 0) != 1)
			{
				PlayerPrefs.SetInt(DID_FIRST_MISSION, 1);
			}
			AudioSource.PlayClipAtPoint(ging, this.transform.position);
			// Marks the map as loading and shows the loading overlay before the scene starts
			// loading in the background.
			map.loading = true;
			loading.SetActive(true);
			// Destroys the object named music at once, before the scene changes.
			Destroy (GameObject.Find ("music"), 0);
			// Each launch writes every setting key, with unused turbulence slots written as 0, so
			// no key keeps a value from the mission launched before.
			PlayerPrefs.SetInt ("continueprice",DataBaseXML.instance.missionStruct[0].continueCost);
			PlayerPrefs.SetFloat ("moneyMulti",DataBaseXML.instance.missionStruct[0].multiplier);
			// minmoney is the multiplier times the mission's passnum times 0.05, cut down to a
			// whole number. Multiplier 2.0 gives 2 * 100 * 0.05 = 10. The middle factor in every
			// handler equals that handler's passnum.
			PlayerPrefs.SetInt ("minmoney", (int)(DataBaseXML.instance.missionStruct[0].multiplier * 100f * 0.05f));
			PlayerPrefs.SetFloat ("divide", 4f);
			PlayerPrefs.SetFloat ("finalhight", 0.39f); 
			PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
			PlayerPrefs.SetFloat ("minspeed", 695);
			PlayerPrefs.SetFloat ("maxspeed", 1580);
			PlayerPrefs.SetInt ("passnum", 100);
			PlayerPrefs.SetFloat ("readytodec",5288); 
			PlayerPrefs.SetFloat ("radio1start",1000); 
			PlayerPrefs.SetFloat ("radio1end",1500);
			// radio2start equals readytodec in every handler.
			PlayerPrefs.SetFloat ("radio2start",5288);
			PlayerPrefs.SetFloat ("radio2end",5788);
			PlayerPrefs.SetInt ("sickAfterRadio",30);
			PlayerPrefs.SetInt ("great",125);
			PlayerPrefs.SetInt ("ok",50);
			PlayerPrefs.SetFloat ("flightTime",3.5f);
			PlayerPrefs.SetFloat ("foodStart",2500);
			PlayerPrefs.SetFloat ("foodend",3000);
			PlayerPrefs.SetInt ("sicknum",2);
			PlayerPrefs.SetFloat ("startrunway",6488);
			PlayerPrefs.SetFloat ("endrunway",7028);
			// turbnum says how many of the four turbulence slots are in use; the slots beyond it
			// are written as 0.
			PlayerPrefs.SetInt ("turbnum", 2);
			PlayerPrefs.SetFloat ("turb1start",1500); 
			PlayerPrefs.SetFloat ("turb1end",2000);
			PlayerPrefs.SetFloat ("turb2start",3100); 
			PlayerPrefs.SetFloat ("turb2end",4500);
			PlayerPrefs.SetFloat ("turb3start",0); 
			PlayerPrefs.SetFloat ("turb3end",0);
			PlayerPrefs.SetFloat ("turb4start",0); 
			PlayerPrefs.SetFloat ("turb4end",0);
			PlayerPrefs.SetFloat ("speed",2500); 
			PlayerPrefs.SetFloat ("fueldis",3515); 
			PlayerPrefs.SetFloat ("soundpitch", 0.005f);
			PlayerPrefs.SetInt ("speedadd", 5);
			PlayerPrefs.SetFloat ("speedmove", 8f);
			PlayerPrefs.SetFloat ("backstartmove", 6088);
			PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
			PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
			PlayerPrefs.SetFloat ("citymove", 23);
			// whatlevel holds the same string as the scene loaded below, and nameForStars holds
			// this mission's flag name.
			PlayerPrefs.SetString ("whatlevel", "russia - israel - special"); 
			PlayerPrefs.SetString ("nameForStars", "special1"); 
			// Starts an asynchronous load of the mission scene; the handler returns before the
			// load finishes.
			Application.LoadLevelAsync("russia - israel - special"); 
		} else {
			// During cooldown the label grows to 1.2 over 0.1 seconds, then shrinks back to 1 in
			// the OnComplete callback, making a short pulse. No cooldown is written in this
			// branch.
			CoolDownTexts[0].rectTransform.DOScale(new Vector2(1.2f, 1.2f), .1f).OnComplete(()=>{
				CoolDownTexts[0].rectTransform.DOScale(new Vector2(1, 1), .1f);
			});
		}

	}

	/// <summary>
	/// Mission index 1, flag special2, product special_2. It takes the same path as russiaIsrael
	/// but does not touch the first-mission flag.
	/// </summary>
	public void DubaiRussia()
	{
		if (PlayerPrefs.GetInt ("special2", 0) != 1) {
			Prime31IAPManager.instance.StartPurcahse ("special_2");
						return;
				}
		if (CoolDownDates[1].Subtract(DateTime.Now).TotalSeconds <=0) {
			DateTime tempDate = DateTime.Now;
			tempDate = tempDate.AddMinutes(CoolDownTimeAdd[1]);
			PlayerPrefs.SetString("missioncooldown" + 1, tempDate.ToBinary().ToString ());
			AudioSource.PlayClipAtPoint(ging, this.transform.position);
			map.loading = true;
			loading.SetActive(true);
			Destroy (GameObject.Find ("music"), 0);
			PlayerPrefs.SetInt ("continueprice",DataBaseXML.instance.missionStruct[1].continueCost);
			PlayerPrefs.SetFloat ("moneyMulti",DataBaseXML.instance.missionStruct[1].multiplier);
			// Same minmoney rule with a factor of 100. Multiplier 1.5 gives 1.5 * 100 * 0.05 =
			// 7.5, which the int cast cuts to 7.
			PlayerPrefs.SetInt ("minmoney", (int)(DataBaseXML.instance.missionStruct[1].multiplier * 100 * 0.05f));
			PlayerPrefs.SetFloat ("divide", 3f);
			PlayerPrefs.SetFloat ("finalhight", 0.39f);
			PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
			PlayerPrefs.SetFloat ("minspeed", 695);
			PlayerPrefs.SetFloat ("maxspeed", 1580);
			PlayerPrefs.SetInt ("passnum",100);
			PlayerPrefs.SetFloat ("readytodec",5613); 
			PlayerPrefs.SetFloat ("radio1start",1000); 
			PlayerPrefs.SetFloat ("radio1end",1500);
			PlayerPrefs.SetFloat ("radio2start",5613); 
			PlayerPrefs.SetFloat ("radio2end",6113);
			PlayerPrefs.SetInt ("sickAfterRadio",30);
			PlayerPrefs.SetInt ("great",125);
			PlayerPrefs.SetInt ("ok",50);
			PlayerPrefs.SetFloat ("flightTime",5f);
			PlayerPrefs.SetFloat ("foodStart",3000);
			PlayerPrefs.SetFloat ("foodend",3500);
			PlayerPrefs.SetInt ("sicknum",4);
			PlayerPrefs.SetFloat ("startrunway",6813);
			PlayerPrefs.SetFloat ("endrunway",7353);
			PlayerPrefs.SetInt ("turbnum", 2);
			PlayerPrefs.SetFloat ("turb1start",1500); 
			PlayerPrefs.SetFloat ("turb1end",2700);
			PlayerPrefs.SetFloat ("turb2start",3600); 
			PlayerPrefs.SetFloat ("turb2end",5000);
			PlayerPrefs.SetFloat ("turb3start",0); 
			PlayerPrefs.SetFloat ("turb3end",0);
			PlayerPrefs.SetFloat ("turb4start",0); 
			PlayerPrefs.SetFloat ("turb4end",0);
			PlayerPrefs.SetFloat ("speed",2500); 
			PlayerPrefs.SetFloat ("fueldis",3726); 
			PlayerPrefs.SetFloat ("soundpitch", 0.005f);
			PlayerPrefs.SetInt ("speedadd", 5);
			PlayerPrefs.SetFloat ("speedmove", 8f);
			PlayerPrefs.SetFloat ("backstartmove", 6463); 
			PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
			PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
			PlayerPrefs.SetFloat ("citymove", 23);
			PlayerPrefs.SetString ("whatlevel", "dubai - russia - special"); 
			PlayerPrefs.SetString ("nameForStars", "special2"); 
			Application.LoadLevelAsync("dubai - russia - special"); 
		} else {
			CoolDownTexts[1].rectTransform.DOScale(new Vector2(1.2f, 1.2f), .1f).OnComplete(()=>{
				CoolDownTexts[1].rectTransform.DOScale(new Vector2(1, 1), .1f);
			});
		}

	}

	/// <summary>
	/// Mission index 2, flag special3, product special_3. passnum and the minmoney factor are 150,
	/// so multiplier 2 gives minmoney 15.
	/// </summary>
	public void usaBrazil()
	{
		if (PlayerPrefs.GetInt ("special3", 0) != 1) {
			Prime31IAPManager.instance.StartPurcahse ("special_3");
						return;
				}
		if (CoolDownDates[2].Subtract(DateTime.Now).TotalSeconds <=0) {
			DateTime tempDate = DateTime.Now;
			tempDate = tempDate.AddMinutes(CoolDownTimeAdd[2]);
			PlayerPrefs.SetString("missioncooldown" + 2, tempDate.ToBinary().ToString ());
			AudioSource.PlayClipAtPoint(ging, this.transform.position);
			map.loading = true;
			loading.SetActive(true);
			Destroy (GameObject.Find ("music"), 0);
			PlayerPrefs.SetInt ("continueprice",DataBaseXML.instance.missionStruct[2].continueCost);
			PlayerPrefs.SetFloat ("moneyMulti",DataBaseXML.instance.missionStruct[2].multiplier);
			PlayerPrefs.SetInt ("minmoney", (int)(DataBaseXML.instance.missionStruct[2].multiplier * 150 * 0.05f));
			PlayerPrefs.SetFloat ("divide", 2.5f);
			PlayerPrefs.SetFloat ("finalhight", 0.39f);
			PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
			PlayerPrefs.SetFloat ("minspeed", 695);
			PlayerPrefs.SetFloat ("maxspeed", 1580);
			PlayerPrefs.SetInt ("passnum",150);
			PlayerPrefs.SetFloat ("readytodec", 8065); 
			PlayerPrefs.SetFloat ("radio1start",1000); 
			PlayerPrefs.SetFloat ("radio1end",1500);
			PlayerPrefs.SetFloat ("radio2start",8065); 
			PlayerPrefs.SetFloat ("radio2end",8565);
			PlayerPrefs.SetInt ("sickAfterRadio",30);
			PlayerPrefs.SetInt ("great",125);
			PlayerPrefs.SetInt ("ok",50);
			PlayerPrefs.SetFloat ("flightTime",7.9f);
			PlayerPrefs.SetFloat ("foodStart",4500);
			PlayerPrefs.SetFloat ("foodend",5000);
			PlayerPrefs.SetInt ("sicknum",2);
			PlayerPrefs.SetFloat ("startrunway",9265);
			PlayerPrefs.SetFloat ("endrunway",9804.98f);
			// Three turbulence slots are in use here, so only turb4 is written as 0.
			PlayerPrefs.SetInt ("turbnum", 3);
			PlayerPrefs.SetFloat ("turb1start",1500); 
			PlayerPrefs.SetFloat ("turb1end",2700);
			PlayerPrefs.SetFloat ("turb2start",3000); 
			PlayerPrefs.SetFloat ("turb2end",4000);
			PlayerPrefs.SetFloat ("turb3start",5100); 
			PlayerPrefs.SetFloat ("turb3end",7500);
			PlayerPrefs.SetFloat ("turb4start",0); 
			PlayerPrefs.SetFloat ("turb4end",0);
			PlayerPrefs.SetFloat ("speed",2500); 
			PlayerPrefs.SetFloat ("fueldis",4925); 
			PlayerPrefs.SetFloat ("soundpitch", 0.005f);
			PlayerPrefs.SetInt ("speedadd", 5);
			PlayerPrefs.SetFloat ("speedmove", 8f);
			PlayerPrefs.SetFloat ("backstartmove", 8915);
			PlayerPrefs.SetFloat ("backgroundlim", 8.1f);
			PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
			PlayerPrefs.SetFloat ("citymove", 23);
			PlayerPrefs.SetString ("whatlevel", "usa - brazil - special"); 
			PlayerPrefs.SetString ("nameForStars", "special3"); 
			Application.LoadLevelAsync("usa - brazil - special"); 
		} else {
			CoolDownTexts[2].rectTransform.DOScale(new Vector2(1.2f, 1.2f), .1f).OnComplete(()=>{
				CoolDownTexts[2].rectTransform.DOScale(new Vector2(1, 1), .1f);
			});
		}
		

	}

	/// <summary>
	/// Mission index 3, flag special4, product special_4. Same path and minmoney factor of 150 as
	/// usaBrazil, with its own positions along the route.
	/// </summary>
	public void FranceDubai()
	{
		if (PlayerPrefs.GetInt ("special4", 0) != 1) {
			Prime31IAPManager.instance.StartPurcahse ("special_4");
						return;
				}
		if (CoolDownDates[3].Subtract(DateTime.Now).TotalSeconds <=0) {
			DateTime tempDate = DateTime.Now;
			tempDate = tempDate.AddMinutes(CoolDownTimeAdd[3]);
			PlayerPrefs.SetString("missioncooldown" + 3, tempDate.ToBinary().ToString ());
			AudioSource.PlayClipAtPoint(ging, this.transform.position);
			map.loading = true;
			loading.SetActive(true);
			Destroy (GameObject.Find ("music"), 0);
			PlayerPrefs.SetInt ("continueprice",DataBaseXML.instance.missionStruct[3].continueCost);
			PlayerPrefs.SetFloat ("moneyMulti",DataBaseXML.instance.missionStruct[3].multiplier);
			PlayerPrefs.SetInt ("minmoney", (int)(DataBaseXML.instance.missionStruct[3].multiplier * 150 * 0.05f));
			PlayerPrefs.SetFloat ("divide", 2.5f);
			PlayerPrefs.SetFloat ("finalhight", 0.39f);
			PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
			PlayerPrefs.SetFloat ("minspeed", 695);
			PlayerPrefs.SetFloat ("maxspeed", 1580);
			PlayerPrefs.SetInt ("passnum",150);
			PlayerPrefs.SetFloat ("readytodec", 6980); 
			PlayerPrefs.SetFloat ("radio1start",1000); 
			PlayerPrefs.SetFloat ("radio1end",1500);
			PlayerPrefs.SetFloat ("radio2start",6980); 
			PlayerPrefs.SetFloat ("radio2end",7480);
			PlayerPrefs.SetInt ("sickAfterRadio",30);
			PlayerPrefs.SetInt ("great",125);
			PlayerPrefs.SetInt ("ok",50);
			PlayerPrefs.SetFloat ("flightTime",7f);
			PlayerPrefs.SetFloat ("foodStart",4500);
			PlayerPrefs.SetFloat ("foodend",5000);
			PlayerPrefs.SetInt ("sicknum",4);
			PlayerPrefs.SetFloat ("startrunway",8180);
			PlayerPrefs.SetFloat ("endrunway",8719.98f);
			PlayerPrefs.SetInt ("turbnum", 3);
			PlayerPrefs.SetFloat ("turb1start",1500); 
			PlayerPrefs.SetFloat ("turb1end",2700);
			PlayerPrefs.SetFloat ("turb2start",3000); 
			PlayerPrefs.SetFloat ("turb2end",4000);
			PlayerPrefs.SetFloat ("turb3start",5100); 
			PlayerPrefs.SetFloat ("turb3end",6400);
			PlayerPrefs.SetFloat ("turb4start",0); 
			PlayerPrefs.SetFloat ("turb4end",0);
			PlayerPrefs.SetFloat ("speed",2500); 
			PlayerPrefs.SetFloat ("fueldis",4400); 
			PlayerPrefs.SetFloat ("soundpitch", 0.005f);
			PlayerPrefs.SetInt ("speedadd", 5);
			PlayerPrefs.SetFloat ("speedmove", 8f);
			PlayerPrefs.SetFloat ("backstartmove", 7830);
			PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
			PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
			PlayerPrefs.SetFloat ("citymove", 23);
			PlayerPrefs.SetString ("whatlevel", "france - dubai - special"); 
			PlayerPrefs.SetString ("nameForStars", "special4"); 
			Application.LoadLevelAsync("france - dubai - special"); 
		} else {
			CoolDownTexts[3].rectTransform.DOScale(new Vector2(1.2f, 1.2f), .1f).OnComplete(()=>{
				CoolDownTexts[3].rectTransform.DOScale(new Vector2(1, 1), .1f);
			});
		}

	}

	/// <summary>
	/// Mission index 4, flag special5, product special_5. passnum and the minmoney factor are 200.
	/// </summary>
	public void israelFrance()
	{
		if (PlayerPrefs.GetInt ("special5", 0) != 1) {
			Prime31IAPManager.instance.StartPurcahse ("special_5");
						return;
				}
		if (CoolDownDates[4].Subtract(DateTime.Now).TotalSeconds <=0) {
			DateTime tempDate = DateTime.Now;
			tempDate = tempDate.AddMinutes(CoolDownTimeAdd[4]);
			PlayerPrefs.SetString("missioncooldown" + 4, tempDate.ToBinary().ToString ());
			AudioSource.PlayClipAtPoint(ging, this.transform.position);
			map.loading = true;
			loading.SetActive(true);
			Destroy (GameObject.Find ("music"), 0);
			PlayerPrefs.SetInt ("continueprice",DataBaseXML.instance.missionStruct[4].continueCost);
			PlayerPrefs.SetFloat ("moneyMulti",DataBaseXML.instance.missionStruct[4].multiplier);
			PlayerPrefs.SetInt ("minmoney", (int)(DataBaseXML.instance.missionStruct[4].multiplier * 200 * 0.05f));
			PlayerPrefs.SetFloat ("divide", 3f);
			PlayerPrefs.SetFloat ("finalhight", 0.39f);
			PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
			PlayerPrefs.SetFloat ("minspeed", 695);
			PlayerPrefs.SetFloat ("maxspeed", 1580);
			PlayerPrefs.SetInt ("passnum",200);
			PlayerPrefs.SetFloat ("readytodec", 4868); 
			PlayerPrefs.SetFloat ("radio1start",1000); 
			PlayerPrefs.SetFloat ("radio1end",1500);
			PlayerPrefs.SetFloat ("radio2start",4868); 
			PlayerPrefs.SetFloat ("radio2end",6068);
			PlayerPrefs.SetInt ("sickAfterRadio",30);
			PlayerPrefs.SetInt ("great",125);
			PlayerPrefs.SetInt ("ok",50);
			PlayerPrefs.SetFloat ("flightTime",4.5f);
			PlayerPrefs.SetFloat ("foodStart",2500);
			PlayerPrefs.SetFloat ("foodend",3000);
			PlayerPrefs.SetInt ("sicknum",4);
			// startrunway here equals radio2end.
			PlayerPrefs.SetFloat ("startrunway",6068);
			PlayerPrefs.SetFloat ("endrunway",6607.98f);
			PlayerPrefs.SetInt ("turbnum", 2);
			PlayerPrefs.SetFloat ("turb1start",1500); 
			PlayerPrefs.SetFloat ("turb1end", 2100);
			PlayerPrefs.SetFloat ("turb2start",3100); 
			PlayerPrefs.SetFloat ("turb2end",4100);
			PlayerPrefs.SetFloat ("turb3start",0); 
			PlayerPrefs.SetFloat ("turb3end",0);
			PlayerPrefs.SetFloat ("turb4start",0); 
			PlayerPrefs.SetFloat ("turb4end",0);
			PlayerPrefs.SetFloat ("speed",2500); 
			PlayerPrefs.SetFloat ("fueldis",3325); 
			PlayerPrefs.SetFloat ("soundpitch", 0.005f);
			PlayerPrefs.SetInt ("speedadd", 5);
			PlayerPrefs.SetFloat ("speedmove", 8f);
			PlayerPrefs.SetFloat ("backstartmove", 5739.7f);
			PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
			PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
			PlayerPrefs.SetFloat ("citymove", 23);
			PlayerPrefs.SetString ("whatlevel", "israel - france - special"); 
			PlayerPrefs.SetString ("nameForStars", "special5"); 
			Application.LoadLevelAsync("israel - france - special"); 
		} else {
			CoolDownTexts[4].rectTransform.DOScale(new Vector2(1.2f, 1.2f), .1f).OnComplete(()=>{
				CoolDownTexts[4].rectTransform.DOScale(new Vector2(1, 1), .1f);
			});
		}

	}

	/// <summary>
	/// Mission index 5, flag special6, product special_6. passnum and the minmoney factor are 200,
	/// and three turbulence slots are in use.
	/// </summary>
	public void ChinaRussia()
	{
		if (PlayerPrefs.GetInt ("special6", 0) != 1) {
			Prime31IAPManager.instance.StartPurcahse ("special_6");
						return;
				}
		if (CoolDownDates[5].Subtract(DateTime.Now).TotalSeconds <=0) {
			DateTime tempDate = DateTime.Now;
			tempDate = tempDate.AddMinutes(CoolDownTimeAdd[5]);
			PlayerPrefs.SetString("missioncooldown" + 5, tempDate.ToBinary().ToString ());
			AudioSource.PlayClipAtPoint(ging, this.transform.position);
			map.loading = true;
			loading.SetActive(true);
			Destroy (GameObject.Find ("music"), 0);
			PlayerPrefs.SetInt ("continueprice",DataBaseXML.instance.missionStruct[5].continueCost);
			PlayerPrefs.SetFloat ("moneyMulti",DataBaseXML.instance.missionStruct[5].multiplier);
			PlayerPrefs.SetInt ("minmoney", (int)(DataBaseXML.instance.missionStruct[5].multiplier * 200 * 0.05f));
			PlayerPrefs.SetFloat ("divide", 2.5f);
			PlayerPrefs.SetFloat ("finalhight", 0.39f);
			PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
			PlayerPrefs.SetFloat ("minspeed", 695);
			PlayerPrefs.SetFloat ("maxspeed", 1580);
			PlayerPrefs.SetInt ("passnum",200);
			PlayerPrefs.SetFloat ("readytodec", 7865); 
			PlayerPrefs.SetFloat ("radio1start",1000); 
			PlayerPrefs.SetFloat ("radio1end",1500);
			PlayerPrefs.SetFloat ("radio2start",7865); 
			PlayerPrefs.SetFloat ("radio2end",8365);
			PlayerPrefs.SetInt ("sickAfterRadio",30);
			PlayerPrefs.SetInt ("great",125);
			PlayerPrefs.SetInt ("ok",50);
			PlayerPrefs.SetFloat ("flightTime",7.5f);
			PlayerPrefs.SetFloat ("foodStart",4500);
			PlayerPrefs.SetFloat ("foodend",5000);
			PlayerPrefs.SetInt ("sicknum",4);
			PlayerPrefs.SetFloat ("startrunway",9063);
			PlayerPrefs.SetFloat ("endrunway",9602.98f);
			PlayerPrefs.SetInt ("turbnum", 3);
			PlayerPrefs.SetFloat ("turb1start",1500); 
			PlayerPrefs.SetFloat ("turb1end", 2700);
			PlayerPrefs.SetFloat ("turb2start",3000); 
			PlayerPrefs.SetFloat ("turb2end",4000);
			PlayerPrefs.SetFloat ("turb3start",5100); 
			PlayerPrefs.SetFloat ("turb3end",7200);
			PlayerPrefs.SetFloat ("turb4start",0); 
			PlayerPrefs.SetFloat ("turb4end",0);
			PlayerPrefs.SetFloat ("speed",2500); 
			PlayerPrefs.SetFloat ("fueldis",4825); 
			PlayerPrefs.SetFloat ("soundpitch", 0.005f);
			PlayerPrefs.SetInt ("speedadd", 5);
			PlayerPrefs.SetFloat ("speedmove", 8f);
			PlayerPrefs.SetFloat ("backstartmove", 8713);
			PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
			PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
			PlayerPrefs.SetFloat ("citymove", 23);
			PlayerPrefs.SetString ("whatlevel", "china - russia - special"); 
			PlayerPrefs.SetString ("nameForStars", "special6"); 
			Application.LoadLevelAsync("china - russia - special"); 
		} else {
			CoolDownTexts[5].rectTransform.DOScale(new Vector2(1.2f, 1.2f), .1f).OnComplete(()=>{
				CoolDownTexts[5].rectTransform.DOScale(new Vector2(1, 1), .1f);
			});
		}

	}

	/// <summary>
	/// Mission index 6, flag special7, product special_7. passnum and the minmoney factor are 300.
	/// </summary>
	public void franceChina()
	{
		if (PlayerPrefs.GetInt ("special7", 0) != 1) {
			Prime31IAPManager.instance.StartPurcahse ("special_7");
						return;
				}
		if (CoolDownDates[6].Subtract(DateTime.Now).TotalSeconds <=0) {
			DateTime tempDate = DateTime.Now;
			tempDate = tempDate.AddMinutes(CoolDownTimeAdd[6]);
			PlayerPrefs.SetString("missioncooldown" + 6, tempDate.ToBinary().ToString ());
			AudioSource.PlayClipAtPoint(ging, this.transform.position);
			map.loading = true;
			loading.SetActive(true);
			Destroy (GameObject.Find ("music"), 0);
			PlayerPrefs.SetInt ("continueprice",DataBaseXML.instance.missionStruct[6].continueCost);
			PlayerPrefs.SetFloat ("moneyMulti",DataBaseXML.instance.missionStruct[6].multiplier);
			PlayerPrefs.SetInt ("minmoney", (int)(DataBaseXML.instance.missionStruct[6].multiplier * 300 * 0.05f));
			PlayerPrefs.SetFloat ("divide", 3f);
			PlayerPrefs.SetFloat ("finalhight", 0.39f);
			PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
			// The last four handlers use higher minspeed and maxspeed values than the first six.
			// They also raise sickAfterRadio, great, ok and citymove.
			PlayerPrefs.SetFloat ("minspeed", 825);
			PlayerPrefs.SetFloat ("maxspeed", 1900);
			PlayerPrefs.SetInt ("passnum",300);
			PlayerPrefs.SetFloat ("readytodec", 13443); 
			PlayerPrefs.SetFloat ("radio1start",1000); 
			PlayerPrefs.SetFloat ("radio1end",1500);
			PlayerPrefs.SetFloat ("radio2start",13443); 
			PlayerPrefs.SetFloat ("radio2end",15000);
			PlayerPrefs.SetInt ("sickAfterRadio",50);
			PlayerPrefs.SetInt ("great",300);
			PlayerPrefs.SetInt ("ok",100);
			PlayerPrefs.SetFloat ("flightTime",10.8f);
			PlayerPrefs.SetFloat ("foodStart",7600);
			PlayerPrefs.SetFloat ("foodend",8400);
			PlayerPrefs.SetInt ("sicknum",5);
			PlayerPrefs.SetFloat ("startrunway",15243);
			PlayerPrefs.SetFloat ("endrunway",15783);
			PlayerPrefs.SetInt ("turbnum", 3);
			PlayerPrefs.SetFloat ("turb1start",2000); 
			PlayerPrefs.SetFloat ("turb1end", 3500);
			PlayerPrefs.SetFloat ("turb2start",4000); 
			PlayerPrefs.SetFloat ("turb2end",7000);
			PlayerPrefs.SetFloat ("turb3start",8600); 
			PlayerPrefs.SetFloat ("turb3end",12000);
			PlayerPrefs.SetFloat ("turb4start",0); 
			PlayerPrefs.SetFloat ("turb4end", 0);
			PlayerPrefs.SetFloat ("speed",3000); 
			PlayerPrefs.SetFloat ("fueldis",7900); 
			PlayerPrefs.SetFloat ("soundpitch", 0.004f);
			PlayerPrefs.SetInt ("speedadd", 5);
			PlayerPrefs.SetFloat ("speedmove", 7f);
			PlayerPrefs.SetFloat ("backstartmove", 14743);
			PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
			PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
			PlayerPrefs.SetFloat ("citymove", 26);
			PlayerPrefs.SetString ("whatlevel", "france - china - special"); 
			PlayerPrefs.SetString ("nameForStars", "special7"); 
			Application.LoadLevelAsync("france - china - special"); 
		} else {
			CoolDownTexts[6].rectTransform.DOScale(new Vector2(1.2f, 1.2f), .1f).OnComplete(()=>{
				CoolDownTexts[6].rectTransform.DOScale(new Vector2(1, 1), .1f);
			});
		}

	}
	/// <summary>
	/// Mission index 7, flag special8, product special_8. passnum and the minmoney factor are 300,
	/// and two turbulence slots are in use.
	/// </summary>
	public void UsaFrance()
	{
		if (PlayerPrefs.GetInt ("special8", 0) != 1) {
			Prime31IAPManager.instance.StartPurcahse ("special_8");
						return;
				}
		if (CoolDownDates[7].Subtract(DateTime.Now).TotalSeconds <=0) {
			DateTime tempDate = DateTime.Now;
			tempDate = tempDate.AddMinutes(CoolDownTimeAdd[7]);
			PlayerPrefs.SetString("missioncooldown" + 7, tempDate.ToBinary().ToString ());
			AudioSource.PlayClipAtPoint(ging, this.transform.position);
			map.loading = true;
			loading.SetActive(true);
			Destroy (GameObject.Find ("music"), 0);
			PlayerPrefs.SetInt ("continueprice",DataBaseXML.instance.missionStruct[7].continueCost);
			PlayerPrefs.SetFloat ("moneyMulti",DataBaseXML.instance.missionStruct[7].multiplier);
			PlayerPrefs.SetInt ("minmoney", (int)(DataBaseXML.instance.missionStruct[7].multiplier * 300 * 0.05f));
			PlayerPrefs.SetFloat ("divide", 4f);
			PlayerPrefs.SetFloat ("finalhight", 0.39f);
			PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
			PlayerPrefs.SetFloat ("minspeed", 825);
			PlayerPrefs.SetFloat ("maxspeed", 1900);
			PlayerPrefs.SetInt ("passnum",300);
			PlayerPrefs.SetFloat ("readytodec", 7000); 
			PlayerPrefs.SetFloat ("radio1start",1000); 
			PlayerPrefs.SetFloat ("radio1end",1500);
			PlayerPrefs.SetFloat ("radio2start",7000); 
			PlayerPrefs.SetFloat ("radio2end",7500);
			PlayerPrefs.SetInt ("sickAfterRadio",50);
			PlayerPrefs.SetInt ("great",300);
			PlayerPrefs.SetInt ("ok",100);
			PlayerPrefs.SetFloat ("flightTime",7.2f);
			PlayerPrefs.SetFloat ("foodStart",4300);
			PlayerPrefs.SetFloat ("foodend",4900);
			PlayerPrefs.SetInt ("sicknum",5);
			PlayerPrefs.SetFloat ("startrunway",8847.44f);
			PlayerPrefs.SetFloat ("endrunway",9387.413f);
			PlayerPrefs.SetInt ("turbnum", 2);
			PlayerPrefs.SetFloat ("turb1start",2500); 
			PlayerPrefs.SetFloat ("turb1end", 3500);
			PlayerPrefs.SetFloat ("turb2start",5000); 
			PlayerPrefs.SetFloat ("turb2end",6000);
			PlayerPrefs.SetFloat ("turb3start",0); 
			PlayerPrefs.SetFloat ("turb3end", 0);
			PlayerPrefs.SetFloat ("turb4start",0); 
			PlayerPrefs.SetFloat ("turb4end", 0);
			PlayerPrefs.SetFloat ("speed",3000); 
			PlayerPrefs.SetFloat ("fueldis",4725); 
			PlayerPrefs.SetFloat ("soundpitch", 0.004f);
			PlayerPrefs.SetInt ("speedadd", 5);
			PlayerPrefs.SetFloat ("speedmove", 7f);
			PlayerPrefs.SetFloat ("backstartmove", 8337);
			PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
			PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
			PlayerPrefs.SetFloat ("citymove", 26);
			PlayerPrefs.SetString ("whatlevel", "usa - france - special"); 
			PlayerPrefs.SetString ("nameForStars", "special8"); 
			Application.LoadLevelAsync("usa - france - special"); 
		} else {
			CoolDownTexts[7].rectTransform.DOScale(new Vector2(1.2f, 1.2f), .1f).OnComplete(()=>{
				CoolDownTexts[7].rectTransform.DOScale(new Vector2(1, 1), .1f);
			});
		}

	}
	
	/// <summary>
	/// Mission index 8, flag special9, product special_9. moneyMulti is written further down than
	/// in the other handlers. It is still written before the scene load starts, so the saved values
	/// end up the same.
	/// </summary>
	public void usaDubai()
	{
		if (PlayerPrefs.GetInt ("special9", 0) != 1) {
			Prime31IAPManager.instance.StartPurcahse ("special_9");
						return;
				}
		if (CoolDownDates[8].Subtract(DateTime.Now).TotalSeconds <=0) {
			DateTime tempDate = DateTime.Now;
			tempDate = tempDate.AddMinutes(CoolDownTimeAdd[8]);
			PlayerPrefs.SetString("missioncooldown" + 8, tempDate.ToBinary().ToString ());
			AudioSource.PlayClipAtPoint(ging, this.transform.position);
			map.loading = true;
			loading.SetActive(true);
			Destroy (GameObject.Find ("music"), 0);
			PlayerPrefs.SetInt ("continueprice",DataBaseXML.instance.missionStruct[8].continueCost);
			// Factor 550, matching passnum: multiplier 2 gives 2 * 550 * 0.05 = 55.
			PlayerPrefs.SetInt ("minmoney", (int)(DataBaseXML.instance.missionStruct[8].multiplier * 550 * 0.05f));
			PlayerPrefs.SetFloat ("divide", 2f);
			PlayerPrefs.SetFloat ("finalhight", 0.39f);
			PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
			PlayerPrefs.SetFloat ("minspeed", 955);
			PlayerPrefs.SetFloat ("maxspeed", 2210);
			PlayerPrefs.SetInt ("passnum",550);
			PlayerPrefs.SetFloat ("readytodec", 11884); 
			PlayerPrefs.SetFloat ("radio1start",1000); 
			PlayerPrefs.SetFloat ("radio1end",1500);
			PlayerPrefs.SetFloat ("radio2start",11884); 
			PlayerPrefs.SetFloat ("radio2end",12484);
			PlayerPrefs.SetInt ("sickAfterRadio",75);
			PlayerPrefs.SetInt ("great",350);
			PlayerPrefs.SetInt ("ok",250);
			PlayerPrefs.SetFloat ("flightTime",14.2f);
			PlayerPrefs.SetFloat ("moneyMulti",DataBaseXML.instance.missionStruct[8].multiplier);
			PlayerPrefs.SetFloat ("foodStart",5000);
			PlayerPrefs.SetFloat ("foodend",6000);
			PlayerPrefs.SetInt ("sicknum",15);
			PlayerPrefs.SetFloat ("startrunway",13684);
			PlayerPrefs.SetFloat ("endrunway",14224);
			// All four turbulence slots are in use, and slot 4 here covers a range that comes
			// before slot 3.
			PlayerPrefs.SetInt ("turbnum", 4);
			PlayerPrefs.SetFloat ("turb1start",1500); 
			PlayerPrefs.SetFloat ("turb1end", 3000);
			PlayerPrefs.SetFloat ("turb2start",3500); 
			PlayerPrefs.SetFloat ("turb2end",4500);
			PlayerPrefs.SetFloat ("turb3start",9500); 
			PlayerPrefs.SetFloat ("turb3end",11000);
			PlayerPrefs.SetFloat ("turb4start",6000); 
			PlayerPrefs.SetFloat ("turb4end",7500);
			PlayerPrefs.SetFloat ("speed",3500); 
			PlayerPrefs.SetFloat ("fueldis",7150); 
			PlayerPrefs.SetFloat ("soundpitch", 0.0033333334f);
			PlayerPrefs.SetInt ("speedadd", 5);
			PlayerPrefs.SetFloat ("speedmove", 6f);
			PlayerPrefs.SetFloat ("backstartmove", 13284);
			PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
			PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
			PlayerPrefs.SetFloat ("citymove", 26);
			PlayerPrefs.SetString ("whatlevel", "usa - dubai - special"); 
			PlayerPrefs.SetString ("nameForStars", "special9"); 
			Application.LoadLevelAsync("usa - dubai - special"); 
		} else {
			CoolDownTexts[8].rectTransform.DOScale(new Vector2(1.2f, 1.2f), .1f).OnComplete(()=>{
				CoolDownTexts[8].rectTransform.DOScale(new Vector2(1, 1), .1f);
			});
		}

	}
	/// <summary>
	/// Mission index 9, flag special10, product special_10. It has the largest readytodec,
	/// flightTime and runway positions of the ten, and uses all four turbulence slots.
	/// </summary>
	public void JapanBrazil()
	{
		if (PlayerPrefs.GetInt ("special10", 0) != 1) {
			Prime31IAPManager.instance.StartPurcahse ("special_10");
						return;
				}
		if (CoolDownDates[9].Subtract(DateTime.Now).TotalSeconds <=0) {
			DateTime tempDate = DateTime.Now;
			tempDate = tempDate.AddMinutes(CoolDownTimeAdd[9]);
			PlayerPrefs.SetString("missioncooldown" + 9, tempDate.ToBinary().ToString ());
			AudioSource.PlayClipAtPoint(ging, this.transform.position);
			map.loading = true;
			loading.SetActive(true);
			Destroy (GameObject.Find ("music"), 0);
			PlayerPrefs.SetInt ("continueprice",DataBaseXML.instance.missionStruct[9].continueCost);
			PlayerPrefs.SetInt ("minmoney", (int)(DataBaseXML.instance.missionStruct[9].multiplier * 550 * 0.05f));
			PlayerPrefs.SetFloat ("divide", 2f);
			PlayerPrefs.SetFloat ("finalhight", 0.39f);
			PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
			PlayerPrefs.SetFloat ("minspeed", 955);
			PlayerPrefs.SetFloat ("maxspeed", 2210);
			PlayerPrefs.SetInt ("passnum",550);
			PlayerPrefs.SetFloat ("readytodec", 20110); 
			PlayerPrefs.SetFloat ("radio1start",1000); 
			PlayerPrefs.SetFloat ("radio1end",1500);
			PlayerPrefs.SetFloat ("radio2start",20110); 
			PlayerPrefs.SetFloat ("radio2end",21510);
			PlayerPrefs.SetInt ("sickAfterRadio",75);
			PlayerPrefs.SetInt ("great",350);
			PlayerPrefs.SetInt ("ok",250);
			PlayerPrefs.SetFloat ("flightTime",22.9f);
			PlayerPrefs.SetFloat ("moneyMulti",DataBaseXML.instance.missionStruct[9].multiplier);
			PlayerPrefs.SetFloat ("foodStart",10000);
			PlayerPrefs.SetFloat ("foodend",11000);
			PlayerPrefs.SetInt ("sicknum",15);
			PlayerPrefs.SetFloat ("startrunway",21910);
			PlayerPrefs.SetFloat ("endrunway",22450);
			PlayerPrefs.SetInt ("turbnum", 4);
			PlayerPrefs.SetFloat ("turb1start",2000); 
			PlayerPrefs.SetFloat ("turb1end", 4500);
			PlayerPrefs.SetFloat ("turb2start",5000); 
			PlayerPrefs.SetFloat ("turb2end",9000);
			PlayerPrefs.SetFloat ("turb3start",11500); 
			PlayerPrefs.SetFloat ("turb3end",15000);
			PlayerPrefs.SetFloat ("turb4start",17000); 
			PlayerPrefs.SetFloat ("turb4end",19000);
			PlayerPrefs.SetFloat ("speed",3500); 
			PlayerPrefs.SetFloat ("fueldis",11230); 
			PlayerPrefs.SetFloat ("soundpitch", 0.0033333334f);
			PlayerPrefs.SetInt ("speedadd", 5);
			PlayerPrefs.SetFloat ("speedmove", 6f);
			PlayerPrefs.SetFloat ("backstartmove", 21410);
			PlayerPrefs.SetFloat ("backgroundlim", 8.1f);
			PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
			PlayerPrefs.SetFloat ("citymove", 26);
			PlayerPrefs.SetString ("whatlevel", "japan - brazil - special"); 
			PlayerPrefs.SetString ("nameForStars", "special10"); 
			Application.LoadLevelAsync("japan - brazil - special"); 
        } else {
			CoolDownTexts[9].rectTransform.DOScale(new Vector2(1.2f, 1.2f), .1f).OnComplete(()=>{
				CoolDownTexts[9].rectTransform.DOScale(new Vector2(1, 1), .1f);
			});
		}
	}
	
	void Update () {
		// Both conditions are needed. missionsList is complete only after unlockByHours, and the
		// labels need refreshing only while the window is open.
		if (mapLogic.instance.MissionOpen && finishUnlockByHours == true)
		{
			// If the list is empty because no mission reached its threshold, every countdown label
			// stays as it is.
			if (missionsList.Count > 0)
			{
				// Each loop item is a copy of the struct. txt still refers to the same label, so
				// setting its text changes what is shown on screen.
				foreach (MissionsDatesStruct iterator in missionsList)
				{
					// Worked out again from the stored end time on every frame, so the countdown
					// keeps moving; the cooldownDifference stored in the entry is not read.
					TimeSpan cooldownDifference = iterator.date.Subtract(DateTime.Now);
					if (cooldownDifference.TotalSeconds <= 0)
					{
						// A cooldown that has ended shows the fixed ready text.
						iterator.txt.text = "准备";
					}
					else
					{
						// Hours, minutes and seconds, each padded to two digits: 1 h 5 min 9 s
						// left shows 01:05:09. TimeSpan.Hours leaves out whole days, so 25 hours
						// left shows 01.
						iterator.txt.text = "冷却时间:\n" + cooldownDifference.Hours.ToString("00")	+ ":" + cooldownDifference.Minutes.ToString("00")	+ ":" + cooldownDifference.Seconds.ToString("00");
					}
				}
			}

		}
	}
}
