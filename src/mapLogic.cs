/*
 * Drives the map screen. The two chosen city keys in city1 and city2 are joined in either order
 * for three lookups: a price in CostArray, an unlock flag in PlayerPrefs, and one of the route
 * branches in FlyButton. A started route deducts its price from the stored money, logs analytics,
 * writes about forty per-route tuning values into PlayerPrefs and passes a "city1 - city2" label
 * to LoadingManager. Start copies prices from DataBaseXML by array position and reads the saved
 * bonus deadline. Update refreshes the eight city-pin references and the money label every frame,
 * shows the periodic bonus panel once the deadline passes, and sends the Escape key to EscapeFunc.
 * The loading flag blocks opening routes and clearing the selection until okbutton resets it.
 */
#pragma warning disable 1591

using UnityEngine;
using Prime31;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;


/// <summary>
/// Needs a LineRenderer and a mapTutorial component on the same GameObject, because Start fetches
/// both with GetComponent. The scene must also contain objects named Main Camera, ny, paris, tokyo,
/// china, israel, dubai, russia, rio and music, since those names are looked up with
/// GameObject.Find.
/// </summary>
public class mapLogic : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake. If two mapLogic components exist in a scene, the one whose Awake runs
	/// last is the one other scripts reach through mapLogic.instance.
	/// </summary>
	public static mapLogic instance;
	//windows
	public Texture2D window;
	public Texture2D header;

	//display
	public Texture2D clock;
	public Texture2D energyback;
	public Texture2D energybar;
	public GUISkin whitetext;

	//buttons
	public GUISkin flyButton;
	public GUISkin clearButton;
	public GUISkin headerSkin;

	// cities
	public string city1;
	/// <summary>
	/// Holds the second selected city key; city1 above holds the first. The two are concatenated
	/// with no separator, so china and japan give chinajapan. Every route check in FlyButton and
	/// ChargeForFlight compares against both orders, so picking the cities in either sequence
	/// selects the same route.
	/// </summary>
	public string city2;


	/// <summary>
	/// FlyButton acts only when this is exactly 2, and ClearButton sets it back to 0. No code in
	/// this class increments it.
	/// </summary>
	public int pressCount;
	public float city1Pos;

	// ad id's
	private static string MY_AD_UNIT_ID_INT = "ca-app-pub-0000000000000000/0000000000";
	private static string MY_AD_UNIT_ID_BAN = "ca-app-pub-0000000000000000/0000000001";

	//routes
	private routesScript routeScript;
	/// <summary>
	/// Both references come from the object named Main Camera in Start. routebutton and okbutton
	/// call into routeScript, so those buttons only work once Start has run.
	/// </summary>
	private storeScript StoreScript;
	//countires
	private usaTouch usa;
	/// <summary>
	/// This field, usa above it, and the six below hold the eight city pins. PinReady fills them,
	/// and Update fills them again on every frame. ClearButton calls Clear on each of them, so it
	/// needs at least one of those to have run first or it fails on a null reference.
	/// </summary>
	private franceTouch france;
	private chinaTouch china;
	private japanTouch japan;
	private israelTouch israel;
	private dubaiTouch dubai;
	private russiaTouch russia;
	private brazilTouch brazil;

	//sounds
	public AudioClip click;
	public AudioClip clickDown;
	public AudioClip gling;
	public AudioClip winBonusSound;
	public AudioClip FlySound;
	/// <summary>
	/// One-shot request: on the next frame Update turns can back on and sets this back to false.
	/// </summary>
	public bool Ready;
	/// <summary>
	/// Set true by routebutton and false by okbutton. The skins and objectives buttons leave it
	/// unchanged.
	/// </summary>
	public bool windowOpen;
	/// <summary>
	/// Guards routebutton and ClearButton. routebutton and a started flight in FlyButton set it to
	/// true, and within this class only okbutton sets it back to false.
	/// </summary>
	public bool loading = false;

	//pilot interactions
	public GameObject pilotGoodLuck;
	/// <summary>
	/// FlyButton hides this object and shows pilotGoodLuck at the moment a flight starts.
	/// </summary>
	public GameObject pilotdestination;

	/// <summary>
	/// Main map canvas. routebutton, skinsButton and objButton hide it when their windows open.
	/// okbutton and the Ready flag in Update turn it back on.
	/// </summary>
	public GameObject can;
	public GameObject Skincan;
	public GameObject Objcan;

	/// <summary>
	/// City1 and City2 are label widgets. ClearButton blanks both of them along with the city1 and
	/// city2 strings.
	/// </summary>
	public Text City1;
	public Text City2;
	public Text clocktxt;
	public Text moneytxt;
	/// <summary>
	/// Energybars switches these six indicators on from the stored energy count. It never switches
	/// any of them off, so a lower count does not hide indicators that are already shown.
	/// </summary>
	public GameObject energy1;
	public GameObject energy2;
	public GameObject energy3;
	public GameObject energy4;
	public GameObject energy5;
	public GameObject energy6;
	public GameObject routecan;
	public GameObject instractions;
	/// <summary>
	/// Shows the countdown to the next bonus as hh:mm:ss. Update writes it every frame once
	/// firstflightpress is at least 1.
	/// </summary>
	public Text dailyBonusTxt;
	public GameObject bonusPanel;
	public GameObject bonusImage;
	public Text winBonusTxt;
	/// <summary>
	/// CloseWinBonus sets this so Update stops reopening the bonus panel after the deadline has
	/// passed. Nothing in this class sets it back to false. The panel therefore stays closed until
	/// a new instance of the scene starts with the default false.
	/// </summary>
	bool exitBonus;
	/// <summary>
	/// Although public, Start overwrites this with the LineRenderer on the same GameObject, so a
	/// value assigned in the inspector does not survive.
	/// </summary>
	public LineRenderer lineRenderer;
	public Transform origin;
	public Transform destenation;
	public GameObject[] lines;
	/// <summary>
	/// Deadline for the next periodic bonus. Start loads it from the bonustime key, and winBonus
	/// moves it six hours past the moment of the claim.
	/// </summary>
	DateTime newDate;
	DateTime currentDate;
	/// <summary>
	/// newDate minus the current time, recomputed every frame in Update. It is positive while the
	/// player waits and zero or negative once the bonus is due.
	/// </summary>
	TimeSpan difference;

	//cost for each country
	[Serializable]
	public struct FlightCost
	{
		/// <summary>
		/// Route key that ChargeForFlight compares against city1+city2 and city2+city1. It must be
		/// the two lowercase city keys joined with no separator, for example israeldubai.
		/// </summary>
		public string name;
		/// <summary>
		/// GetCostFromDatabase overwrites this in Start with the flyCost of the structToUse row at
		/// the same index, so any price typed into the inspector is replaced.
		/// </summary>
		public int cost;
	}
	/// <summary>
	/// Must list routes in the same row order as DataBaseXML.instance.structToUse. Prices are
	/// copied by position, while names are matched separately, so a misaligned entry gets another
	/// route's price. If this array is longer than structToUse, GetCostFromDatabase throws an
	/// out-of-range exception.
	/// </summary>
	public FlightCost[] CostArray;
   

     
	/// <summary>
	/// ClearButton empties this text. No code in this class writes a price into it.
	/// </summary>
	public Text FlightCostText;
	public Image FlyButtonTween;
	/// <summary>
	/// FlyButton activates this panel when the route costs more than the stored money. NoMoneyToFly
	/// hides it again.
	/// </summary>
	public Image NoMoneyPanel;
	/// <summary>
	/// bonusVideoButton disables both collect buttons while the reward video plays, and winBonus
	/// re-enables them. A video that never leads to winBonus leaves them disabled.
	/// </summary>
	public Button collectBtn;
	public Button collectDoubleBtn;

    /// <summary>
    /// Starts true. Awake sets it false when the maptutorial key is still 0, which is the same
    /// condition Start uses to enable the mapTutorial component.
    /// </summary>
    public bool tutorialFinish = true;
    /// <summary>
    /// Window flags that EscapeFunc checks in a fixed priority: StoreOpen, then ObjOpen or
    /// routeOpen, then MissionOpen, then SkinOpen. This class sets routeOpen, ObjOpen, SkinOpen and
    /// BonusOpen itself; StoreOpen and MissionOpen are only read here.
    /// </summary>
    public bool routeOpen;
    public bool SkinOpen;
    public bool ObjOpen;
    public bool StoreOpen;
    public bool MissionOpen;
    public bool BonusOpen;

    /// <summary>
    /// Awake runs before any Start in the scene, so instance is already assigned when other scripts
    /// reach mapLogic.instance from their own Start methods.
    /// </summary>
    void Awake()
    {
        instance = this;
        // GetInt returns the default 0 when the key has never been written, so on a first run
        // tutorialFinish becomes false.
        if (PlayerPrefs.GetInt("maptutorial", 0) == 0)
        {
            tutorialFinish = false;
        }
    }

    // Use this for initialization
    void Start()
	{
        // Resets the selection so that a FlyButton press before any city is picked matches no
        // route and no price.
        city1 = string.Empty;
        city2 = string.Empty;

        // Sets the tutorial key to 1 on the first arrival at the map. When it is already non-zero,
        // it is left untouched.
        if (PlayerPrefs.GetInt("tutorial", 0) == 0)
		{
			PlayerPrefs.SetInt("tutorial", 1);
        }

		if(PlayerPrefs.GetInt("maptutorial",0) == 0)
		{
			// Same maptutorial test as Awake. While the key stays 0, every load of this scene
			// enables the tutorial component again.
			GetComponent<mapTutorial>().enabled = true; 
		}


		// The "f1" format keeps one decimal place, so a stored 12.34 shows as 12.3, using the
		// current culture's decimal separator.
		clocktxt.text = PlayerPrefs.GetFloat("time", 0).ToString("f1");
		// Raw integer for now. From the first frame, Update replaces it with the shortened "M"
		// form once the amount reaches 1,000,000.
		moneytxt.text = PlayerPrefs.GetInt("money", 0).ToString();
	

		// GameObject.Find returns null when no object has that name, and the following
		// GetComponent call then throws. The camera must therefore carry both routesScript and
		// storeScript.
		routeScript = GameObject.Find("Main Camera").GetComponent<routesScript>();
		StoreScript = GameObject.Find("Main Camera").GetComponent<storeScript>();
		lineRenderer = GetComponent<LineRenderer>();

        // When no bonus has ever been claimed, the default is the current time, so the deadline
        // equals now and the bonus is due as soon as Update checks it. ToBinary keeps the
        // DateTimeKind, so FromBinary restores a local time that compares correctly with
        // DateTime.Now. Convert.ToInt64 throws if the stored string is not a number.
        var binaries = Convert.ToInt64(PlayerPrefs.GetString("bonustime", DateTime.Now.ToBinary().ToString()));
        newDate = DateTime.FromBinary(binaries);
        // Requires DataBaseXML.instance to be loaded already. Because it runs in Start,
        // ChargeForFlight sees database prices from the first button press onward.
        GetCostFromDatabase();

        // Common analytics payload, also rebuilt in routebutton, skinsButton, objButton, FlyButton
        // and winBonus. tier and activeMissions fall back to 1 when missing; the other values fall
        // back to 0.
        Dictionary<string, string> eventParameters = new Dictionary<string, string>();
        eventParameters.Add("currentFlightHours", PlayerPrefs.GetFloat("time", 0).ToString());
        eventParameters.Add("currentMoney", PlayerPrefs.GetInt("money", 0).ToString());
        eventParameters.Add("maxTierUnlocked", PlayerPrefs.GetInt("tier", 1).ToString());
        eventParameters.Add("currentActiveMissions", PlayerPrefs.GetInt("activeMissions", 1).ToString());
        eventParameters.Add("totalRealMoneySpent", PlayerPrefs.GetInt("moneySpent", 0).ToString());
        eventParameters.Add("sessionNum", PlayerPrefs.GetInt("session", 0).ToString());

        // Logged once per scene start, with the money value read from PlayerPrefs rather than from
        // the label.
        AnalyticsManager.LogEvent("mapScreen", eventParameters);
    }

	/// <summary>
	/// For each index i of CostArray, copies structToUse[i].flyCost into CostArray[i].cost. Because
	/// CostArray is an array, CostArray[i].cost writes into the stored struct and not into a copy.
	/// For example, if structToUse[0].flyCost is 200, CostArray[0].cost becomes 200 whatever name
	/// that entry has.
	/// </summary>
	void GetCostFromDatabase()
    {
        for (int i = 0; i < CostArray.Length; i++)
        {
            CostArray[i].cost = DataBaseXML.instance.structToUse[i].flyCost;
        }
    }

	/// <summary>
	/// Hides the no-money panel and opens the store through storeScript's static instance, not
	/// through the StoreScript field found in Start.
	/// </summary>
	public void NoMoneyToFly() {
		NoMoneyPanel.gameObject.SetActive(false);
		storeScript.instance.StoreButton();
    }

	public void DrawLine() 
	{ 
    }
		
	/// <summary>
	/// Press animation: scales the fly button to 0.81 on x and y over 0.1 seconds, then OnComplete
	/// starts a second 0.1 second tween to the smaller scale, about 0.2 seconds in all. z stays at
	/// 1 in both steps.
	/// </summary>
	public void flyButyonAnim() 
	{
		FlyButtonTween.rectTransform.DOScale(new Vector3(0.81f, 0.81f, 1f), 0.1f).OnComplete(delegate () { FlyButtonTween.rectTransform.DOScale(new Vector3(0.7493454f, 0.7493454f, 1f), 0.1f); });
	
	}

	/// <summary>
	/// PlayClipAtPoint creates a temporary audio source at this object's position, which removes
	/// itself when the clip ends, so no AudioSource is needed on this object.
	/// </summary>
	public void onClickDown()
	{
		AudioSource.PlayClipAtPoint (clickDown, transform.position);
	}

	/// <summary>
	/// Looks up the object named _VM on every call. If it is missing, the GetComponent call throws
	/// before any ad is requested.
	/// </summary>
	public void moneyBut ()
	{
		GameObject.Find ("_VM").GetComponent<RewardVideoManager>().ShowIntersAD ();
	}

	/// <summary>
	/// Each indicator has its own threshold on the stored energy value. Energy 3 activates energy1
	/// to energy3. The sixth indicator needs exactly 6, so a value of 7 lights the first five only.
	/// A value of 0 or less changes nothing.
	/// </summary>
	public void Energybars ()
	{
		if (PlayerPrefs.GetInt ("energy", 0) >= 1)
		{
			energy1.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("energy", 0) >= 2) {
			energy2.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("energy", 0) >= 3) {
			energy3.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("energy", 0) >= 4) {
			energy4.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("energy", 0) >= 5) {
			energy5.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("energy", 0) == 6) {
			energy6.SetActive (true);
		}
	}


	/// <summary>
	/// Fills the eight city-pin fields. The object names differ from the field names: ny feeds usa,
	/// paris feeds france, tokyo feeds japan and rio feeds brazil. Update performs the same lookups
	/// every frame.
	/// </summary>
	public void PinReady()
	{
		//countries inital
        usa = GameObject.Find ("ny").GetComponent<usaTouch> ();
		france = GameObject.Find ("paris").GetComponent<franceTouch> ();
		japan = GameObject.Find ("tokyo").GetComponent<japanTouch> ();
		china = GameObject.Find ("china").GetComponent<chinaTouch> ();
		israel = GameObject.Find ("israel").GetComponent<israelTouch> ();
		dubai = GameObject.Find ("dubai").GetComponent<dubaiTouch> ();
		russia = GameObject.Find ("russia").GetComponent<russiaTouch> ();
		brazil = GameObject.Find ("rio").GetComponent<brazilTouch> ();

	}

	/// <summary>
	/// Plays the click and loads the mainMenu scene at once, replacing this scene.
	/// </summary>
	public void homeButton ()
	{
		AudioSource.PlayClipAtPoint (click, transform.position);
		Application.LoadLevel ("mainMenu");
	}

	public void routebutton ()
	{
        // While loading is true, the whole press is ignored. This also covers the time after a
        // flight has started in FlyButton, until okbutton clears the flag.
        if (!loading)
		{
            // Marks the routes window open so that EscapeFunc closes it through okbutton instead
            // of leaving the scene.
            routeOpen = true;
			AudioSource.PlayClipAtPoint (click, transform.position);
			loading = true;
			windowOpen = true;
			can.SetActive (false);
			// This nested call sees loading already set to true two lines above and returns at
			// once, so the window setup and the analytics event run one time per press.
			routebutton ();
			// Hands the rest of the routes window setup to routesScript. okbutton later hides
			// routecan, which this method does not show itself.
			routeScript.InitRoute();

            Dictionary<string, string> eventParameters = new Dictionary<string, string>();
            eventParameters.Add("currentFlightHours", PlayerPrefs.GetFloat("time", 0).ToString());
            eventParameters.Add("currentMoney", PlayerPrefs.GetInt("money", 0).ToString());
            eventParameters.Add("maxTierUnlocked", PlayerPrefs.GetInt("tier", 1).ToString());
            eventParameters.Add("currentActiveMissions", PlayerPrefs.GetInt("activeMissions", 1).ToString());
            eventParameters.Add("totalRealMoneySpent", PlayerPrefs.GetInt("moneySpent", 0).ToString());
            eventParameters.Add("sessionNum", PlayerPrefs.GetInt("session", 0).ToString());

            // Logged only on presses that pass the loading guard, so repeated taps while the
            // window is open produce no extra events.
            AnalyticsManager.LogEvent("routesScreen", eventParameters);
        }
	}

	/// <summary>
	/// Closes the routes and objectives windows together, brings back the main canvas and clears
	/// loading, which re-enables routebutton and ClearButton. SkinOpen and Skincan are left
	/// unchanged, so it does not close the skins window.
	/// </summary>
	public void okbutton ()
	{
        routeOpen = false;
        ObjOpen = false;

		AudioSource.PlayClipAtPoint (click, transform.position);
		windowOpen = false;
		can.SetActive (true);
		routecan.SetActive (false);
		Objcan.SetActive (false);
		loading = false;
		// If a route button was left highlighted in routesScript, it is reset to white and
		// forgotten, so the next opening starts with no highlight.
		if(routeScript.buttonChange != null)
		{
			routeScript.buttonChange.GetComponent<Image>().color = Color.white;
			routeScript.buttonChange = null;
		}

	}

	/// <summary>
	/// Has no loading guard, unlike routebutton, so it opens even while a route window or a started
	/// flight has set loading.
	/// </summary>
	public void skinsButton () {
        SkinOpen = true;

        AudioSource.PlayClipAtPoint (click, transform.position);
		// Skincan replaces the main canvas. Nothing in this class turns Skincan off or clears
		// SkinOpen.
		Skincan.SetActive (true);
		can.SetActive (false);

        Dictionary<string, string> eventParameters = new Dictionary<string, string>();
        eventParameters.Add("currentFlightHours", PlayerPrefs.GetFloat("time", 0).ToString());
        eventParameters.Add("currentMoney", PlayerPrefs.GetInt("money", 0).ToString());
        eventParameters.Add("maxTierUnlocked", PlayerPrefs.GetInt("tier", 1).ToString());
        eventParameters.Add("currentActiveMissions", PlayerPrefs.GetInt("activeMissions", 1).ToString());
        eventParameters.Add("totalRealMoneySpent", PlayerPrefs.GetInt("moneySpent", 0).ToString());
        eventParameters.Add("sessionNum", PlayerPrefs.GetInt("session", 0).ToString());

        AnalyticsManager.LogEvent("skinsScreen", eventParameters);
    }
	public void objButton ()
	{
        // Sets ObjOpen so that EscapeFunc and okbutton handle this window like the routes window.
        ObjOpen = true;

        AudioSource.PlayClipAtPoint (click, transform.position);
		Objcan.SetActive (true);
		can.SetActive (false);

        Dictionary<string, string> eventParameters = new Dictionary<string, string>();
        eventParameters.Add("currentFlightHours", PlayerPrefs.GetFloat("time", 0).ToString());
        eventParameters.Add("currentMoney", PlayerPrefs.GetInt("money", 0).ToString());
        eventParameters.Add("maxTierUnlocked", PlayerPrefs.GetInt("tier", 1).ToString());
        eventParameters.Add("currentActiveMissions", PlayerPrefs.GetInt("activeMissions", 1).ToString());
        eventParameters.Add("totalRealMoneySpent", PlayerPrefs.GetInt("moneySpent", 0).ToString());
        eventParameters.Add("sessionNum", PlayerPrefs.GetInt("session", 0).ToString());

        AnalyticsManager.LogEvent("objectivesScreen", eventParameters);
    }

	/// <summary>
	/// Plays the click and loads the colors scene directly, with no window flag involved.
	/// </summary>
	public void colorButton () {
		AudioSource.PlayClipAtPoint (click, transform.position);
		Application.LoadLevel ("colors");

    }

    /// <summary>
    /// Linear search over CostArray that accepts either city order and returns the first matching
    /// entry's cost. For city1 israel and city2 dubai it tests israeldubai and dubaiisrael. It
    /// returns 0 when no entry matches, so an unpriced pair is treated as free by FlyButton.
    /// </summary>
    public int ChargeForFlight()
    {
        for (int i = 0; i < CostArray.Length; i++)
        {
            if (CostArray[i].name == city1+city2 || CostArray[i].name == city2+city1)
            {
                return CostArray[i].cost;
            }

        }

        return 0;
    }
		
	/// <summary>
	/// Starts the selected route only when pressCount is exactly 2. The checks run in order:
	/// affordability first, then the PlayerPrefs unlock flag, then the matching route branch. A
	/// pair that fails the unlock check does nothing and gives no feedback.
	/// </summary>
	public void FlyButton () 
	{
		//first touch dosent work
		if (pressCount == 2)
		{
            // cost is 0 for a pair with no CostArray entry, so such a pair always passes the money
            // check below.
            int cost = ChargeForFlight();
			// With 150 stored and a cost of 200, this path runs: the selection is cleared and the
			// no-money panel opens.
			if (cost > PlayerPrefs.GetInt("money", 0))
			{
				// ClearButton acts only while loading is false. The no-money panel still opens
				// either way.
				ClearButton();
				NoMoneyPanel.gameObject.SetActive(true);
			}
			else if (PlayerPrefs.GetInt(city1 + city2, 0) == 1 || PlayerPrefs.GetInt(city2 + city1, 0) == 1)
			{
				// Reached when the unlock key for the pair, in either order, holds 1. Money is
				// deducted here, before the route branch is chosen. With 500 stored and a cost of
				// 200, 300 remains.
				PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money",0) - cost);
				pilotdestination.SetActive (false);
				pilotGoodLuck.SetActive (true);
				// From here on, ClearButton and routebutton ignore presses until okbutton sets
				// loading back to false.
				loading = true;
				AudioSource.PlayClipAtPoint (gling, transform.position);
				AudioSource.PlayClipAtPoint (FlySound, transform.position);
				// Destroy with a zero delay removes the music object after the current frame's
				// update, not immediately.
				Destroy (GameObject.Find ("music"), 0f);

                // Built after the deduction, so currentMoney records the balance after paying.
                // Each branch below adds route and tier exactly once, because Dictionary.Add
                // throws on a duplicate key.
                Dictionary<string, string> eventParameters = new Dictionary<string, string>();
                eventParameters.Add("currentFlightHours", PlayerPrefs.GetFloat("time", 0).ToString());
                eventParameters.Add("currentMoney", PlayerPrefs.GetInt("money", 0).ToString());
                eventParameters.Add("maxTierUnlocked", PlayerPrefs.GetInt("tier", 1).ToString());
                eventParameters.Add("currentActiveMissions", PlayerPrefs.GetInt("activeMissions", 1).ToString());
                eventParameters.Add("totalRealMoneySpent", PlayerPrefs.GetInt("moneySpent", 0).ToString());
                eventParameters.Add("sessionNum", PlayerPrefs.GetInt("session", 0).ToString());
                eventParameters.Add("flightPrice", cost.ToString());

       			// Each branch tests city1+city2 against both orders of one pair, and only the
       			// first match runs. The branches read structToUse rows 0 to 27 in the order they
       			// appear, so the DataBaseXML rows must follow this same route order.
       			if (((city1 + city2 == "chinajapan") || (city1 + city2 == "japanchina")))
				{
                    // Tutorial step 30 is logged only the first time, when firstflightpress is
                    // still 0. Raising it to 1 also starts the bonus countdown in Update.
                    if (PlayerPrefs.GetInt("firstflightpress", 0) < 1)
                    {
                        PlayerPrefs.SetInt("firstflightpress", 1);
                        Dictionary<string, string> tutorialEventParameters = new Dictionary<string, string>();
                        tutorialEventParameters.Add("tutorialStep", "30");
                        AnalyticsManager.LogEvent("tutorial", tutorialEventParameters);
                    }
                    eventParameters.Add("route", "china - japan");
                    eventParameters.Add("tier", "Tier1");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    // Row 0 of structToUse supplies this route's continue price, flight cost and
                    // money multiplier.
                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[0].continueCost);
					// Integer division drops the remainder before adding 5. A flyCost of 200 gives
					// 20 + 5 = 25, and 209 also gives 25.
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[0].flyCost / 10 + 5);
					// The constants from here to the end of the branch are route settings stored
					// in PlayerPrefs before the load starts. They stay readable through
					// PlayerPrefs after the scene changes.
					PlayerPrefs.SetFloat ("divide", 4f);
					PlayerPrefs.SetFloat ("finalhight", 0.36f);
					PlayerPrefs.SetFloat ("gearsmoke", 1f);
					PlayerPrefs.SetFloat ("minspeed", 550f);
					PlayerPrefs.SetFloat ("maxspeed", 1260f);
					PlayerPrefs.SetInt ("passnum", 40);
					PlayerPrefs.SetFloat ("readytodec", 3000);
					// In this branch, radio2start below is set to the same value as readytodec,
					// 3000.
					PlayerPrefs.SetFloat ("radio1start", 700);
					PlayerPrefs.SetFloat ("radio1end", 1000);
					PlayerPrefs.SetFloat ("radio2start", 3000);
					PlayerPrefs.SetFloat ("radio2end", 3300);
					PlayerPrefs.SetInt ("sickAfterRadio", 15);
					PlayerPrefs.SetInt ("great", 30);
					PlayerPrefs.SetInt ("ok", 15);
					PlayerPrefs.SetFloat ("flightTime", 2.5f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[0].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 1600f);
					PlayerPrefs.SetFloat ("foodend", 2000f);
					PlayerPrefs.SetInt ("sicknum", 1);
					// The startrunway and endrunway values here are about 540 apart, 3730 to
					// 4269.975.
					PlayerPrefs.SetFloat ("startrunway", 3730);
					PlayerPrefs.SetFloat ("endrunway", 4269.975f);
					// turbnum is 0 and all eight turbulence bounds are written as 0, so values
					// left over from a previous route do not carry over.
					PlayerPrefs.SetInt ("turbnum", 0);
					PlayerPrefs.SetFloat ("turb1start", 0);
					PlayerPrefs.SetFloat ("turb1end", 0);
					PlayerPrefs.SetFloat ("turb2start", 0);
					PlayerPrefs.SetFloat ("turb2end", 0);
					PlayerPrefs.SetFloat ("turb3start", 0);
					PlayerPrefs.SetFloat ("turb3end", 0);
					PlayerPrefs.SetFloat ("turb4start", 0);
					PlayerPrefs.SetFloat ("turb4end", 0);
					PlayerPrefs.SetFloat ("speed", 2000);
					PlayerPrefs.SetFloat ("fueldis", 2120);
					// The f suffix makes this a float division, about 0.006667. Written as 400 /
					// 60000 it would be integer division giving 0.
					PlayerPrefs.SetFloat ("soundpitch", 400 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 10);
					PlayerPrefs.SetFloat ("backstartmove", 3350);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 21.5f);
					// whatlevel keeps the order in which the cities were picked, for example
					// "japan - china". nameForStars is the fixed chinajapan for both directions,
					// so one key covers the route either way.
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "chinajapan");

					// Called last, so every PlayerPrefs value above is already written when the
					// load begins.
					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "israeldubai") || (city1 + city2 == "dubaiisrael"))
				{
                    // Logs tutorial step 39 and raises firstflightpress to 2 if it is lower. A
                    // player who flies this route first goes from 0 to 2, so the china-japan step
                    // 30 check (below 1) never fires afterwards. Either way, the bonus countdown
                    // in Update starts.
                    if (PlayerPrefs.GetInt("firstflightpress", 0) < 2)
                    {
                        PlayerPrefs.SetInt("firstflightpress", 2);
                        Dictionary<string, string> tutorialEventParameters = new Dictionary<string, string>();
                        tutorialEventParameters.Add("tutorialStep", "39");
                        AnalyticsManager.LogEvent("tutorial", tutorialEventParameters);
                    }

                    eventParameters.Add("route", "israel - dubai");
                    eventParameters.Add("tier", "Tier1");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    // Row 1 of structToUse supplies this route's continue price, flight cost and
                    // money multiplier.
                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[1].continueCost);
					// Adds 10 after the integer division instead of 5. A flyCost of 300 gives 30 +
					// 10 = 40.
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[1].flyCost / 10 + 10);
					PlayerPrefs.SetFloat ("divide", 4f);
					PlayerPrefs.SetFloat ("finalhight", 0.36f);
					PlayerPrefs.SetFloat ("gearsmoke", 1f);
					PlayerPrefs.SetFloat ("minspeed", 550f);
					PlayerPrefs.SetFloat ("maxspeed", 1260f);
					PlayerPrefs.SetInt ("passnum", 40);
					// readytodec and radio2start both use 4523 in this branch, and radio2end is
					// 300 later.
					PlayerPrefs.SetFloat ("readytodec", 4523f);
					PlayerPrefs.SetFloat ("radio1start", 700f);
					PlayerPrefs.SetFloat ("radio1end", 1000f);
					PlayerPrefs.SetFloat ("radio2start", 4523f);
					PlayerPrefs.SetFloat ("radio2end", 4823f);
					PlayerPrefs.SetInt ("sickAfterRadio", 15);
					PlayerPrefs.SetInt ("great", 30);
					PlayerPrefs.SetInt ("ok", 15);
					PlayerPrefs.SetFloat ("flightTime", 3.7f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[1].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 2500f);
					PlayerPrefs.SetFloat ("foodend", 3000f);
					PlayerPrefs.SetInt ("sicknum", 1);
					// The runway spans 5223 to 5763, 540 units, the same width the other routes
					// use to within a fraction.
					PlayerPrefs.SetFloat ("startrunway", 5223f);
					PlayerPrefs.SetFloat ("endrunway", 5763f);
					// One turbulence window, 1200 to 1800. The other three pairs are set to 0
					// because turbnum is 1.
					PlayerPrefs.SetInt ("turbnum", 1);
					PlayerPrefs.SetFloat ("turb1start", 1200f);
					PlayerPrefs.SetFloat ("turb1end", 1800f);
					PlayerPrefs.SetFloat ("turb2start", 0f);
					PlayerPrefs.SetFloat ("turb2end", 0f);
					PlayerPrefs.SetFloat ("turb3start", 0f);
					PlayerPrefs.SetFloat ("turb3end", 0f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 2000);
					PlayerPrefs.SetFloat ("fueldis", 2900);
					PlayerPrefs.SetFloat ("soundpitch", 400 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 10);
					PlayerPrefs.SetFloat ("backstartmove", 4723);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 21.5f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "israeldubai");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "francerussia") || (city1 + city2 == "russiafrance"))
				{
                    // Third Tier1 route, using structToUse row 2. Unlike the first two routes, it
                    // logs no tutorial step and does not touch firstflightpress.
                    eventParameters.Add("route", " russia - france");
                    eventParameters.Add("tier", "Tier1");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[2].continueCost);
					// minmoney is flyCost divided by 10 with no addition. A flyCost of 305 gives
					// 30.
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[2].flyCost / 10);
					// This route sets divide to 3, where the first two routes use 4.
					PlayerPrefs.SetFloat ("divide", 3f);
					PlayerPrefs.SetFloat ("finalhight", 0.36f);
					PlayerPrefs.SetFloat ("gearsmoke", 1f);
					PlayerPrefs.SetFloat ("minspeed", 550f);
					PlayerPrefs.SetFloat ("maxspeed", 1260f);
					PlayerPrefs.SetInt ("passnum", 40);
					PlayerPrefs.SetFloat ("readytodec", 3950);
					PlayerPrefs.SetFloat ("radio1start", 700f);
					PlayerPrefs.SetFloat ("radio1end", 1000f);
					PlayerPrefs.SetFloat ("radio2start", 3950);
					PlayerPrefs.SetFloat ("radio2end", 4250f);
					PlayerPrefs.SetInt ("sickAfterRadio", 15);
					PlayerPrefs.SetInt ("great", 30);
					PlayerPrefs.SetInt ("ok", 15);
					PlayerPrefs.SetFloat ("flightTime", 3.2f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[2].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 2000f);
					PlayerPrefs.SetFloat ("foodend", 2500f);
					PlayerPrefs.SetInt ("sicknum", 1);
					PlayerPrefs.SetFloat ("startrunway", 4650);
					PlayerPrefs.SetFloat ("endrunway", 5189.98f);
					PlayerPrefs.SetInt ("turbnum", 1);
					// One turbulence window, 2600 to 3300, to match turbnum 1.
					PlayerPrefs.SetFloat ("turb1start", 2600f);
					PlayerPrefs.SetFloat ("turb1end", 3300f);
					PlayerPrefs.SetFloat ("turb2start", 0f);
					PlayerPrefs.SetFloat ("turb2end", 0f);
					PlayerPrefs.SetFloat ("turb3start", 0f);
					PlayerPrefs.SetFloat ("turb3end", 0f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 2000);
					PlayerPrefs.SetFloat ("fueldis", 2650f);
					PlayerPrefs.SetFloat ("soundpitch", 400 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 10);
					PlayerPrefs.SetFloat ("backstartmove", 4250);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 21.5f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "francerussia");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "israelrussia") || (city1 + city2 == "russiaisrael"))
				{
                    // First Tier2 route, using structToUse row 3. From here on, passnum, great, ok
                    // and sickAfterRadio take the larger Tier2 values.
                    eventParameters.Add("route", "russia - israel");
                    eventParameters.Add("tier", "Tier2");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[3].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[3].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 4f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 695f);
					PlayerPrefs.SetFloat ("maxspeed", 1580f);
					PlayerPrefs.SetInt ("passnum", 200);
					PlayerPrefs.SetFloat ("readytodec", 5288f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 5288f);
					PlayerPrefs.SetFloat ("radio2end", 5788f);
					PlayerPrefs.SetInt ("sickAfterRadio", 30);
					PlayerPrefs.SetInt ("great", 125);
					PlayerPrefs.SetInt ("ok", 50);
					PlayerPrefs.SetFloat ("flightTime", 3.5f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[3].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 2500f);
					PlayerPrefs.SetFloat ("foodend", 3000f);
					PlayerPrefs.SetInt ("sicknum", 4);
					PlayerPrefs.SetFloat ("startrunway", 6488f);
					PlayerPrefs.SetFloat ("endrunway", 7028f);
					// turbnum 2, with windows at 1500 to 2000 and 3100 to 4500. The third and
					// fourth pairs are set to 0.
					PlayerPrefs.SetInt ("turbnum", 2);
					PlayerPrefs.SetFloat ("turb1start", 1500f);
					PlayerPrefs.SetFloat ("turb1end", 2000f);
					PlayerPrefs.SetFloat ("turb2start", 3100f);
					PlayerPrefs.SetFloat ("turb2end", 4500f);
					PlayerPrefs.SetFloat ("turb3start", 0f);
					PlayerPrefs.SetFloat ("turb3end", 0f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 2500f);
					PlayerPrefs.SetFloat ("fueldis", 3515);
					// 300 / 60000f is 0.005, lower than the 400-based value written by the Tier1
					// routes.
					PlayerPrefs.SetFloat ("soundpitch", 300 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 8);
					PlayerPrefs.SetFloat ("backstartmove", 6088);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 23f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "israelrussia");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "israelfrance") || (city1 + city2 == "franceisrael"))
				{
                    // Tier2 route using structToUse row 4. The logged route label lists france
                    // first, whatever order the cities were picked in.
                    eventParameters.Add("route", "france - israel");
                    eventParameters.Add("tier", "Tier2");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[4].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[4].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 3f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 695f);
					PlayerPrefs.SetFloat ("maxspeed", 1580f);
					PlayerPrefs.SetInt ("passnum", 200);
					PlayerPrefs.SetFloat ("readytodec", 4868f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 4868f);
					// radio2end is set to 6068, the same value as startrunway below.
					PlayerPrefs.SetFloat ("radio2end", 6068f);
					PlayerPrefs.SetInt ("sickAfterRadio", 30);
					PlayerPrefs.SetInt ("great", 125);
					PlayerPrefs.SetInt ("ok", 50);
					PlayerPrefs.SetFloat ("flightTime", 4.5f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[4].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 2500f);
					PlayerPrefs.SetFloat ("foodend", 3000f);
					PlayerPrefs.SetInt ("sicknum", 4);
					PlayerPrefs.SetFloat ("startrunway", 6068f);
					PlayerPrefs.SetFloat ("endrunway", 6607.98f);
					PlayerPrefs.SetInt ("turbnum", 2);
					PlayerPrefs.SetFloat ("turb1start", 1500f);
					PlayerPrefs.SetFloat ("turb1end", 2100f);
					PlayerPrefs.SetFloat ("turb2start", 3100f);
					PlayerPrefs.SetFloat ("turb2end", 4100f);
					PlayerPrefs.SetFloat ("turb3start", 0f);
					PlayerPrefs.SetFloat ("turb3end", 0f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 2500f);
					PlayerPrefs.SetFloat ("fueldis", 3325f);
					PlayerPrefs.SetFloat ("soundpitch", 300 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 8);
					PlayerPrefs.SetFloat ("backstartmove", 5739.7f);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 23f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "israelfrance");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "russiadubai") || (city1 + city2 == "dubairussia"))
				{
                    // Tier2 route using structToUse row 5. Its numeric pattern matches the other
                    // Tier2 routes, with a longer flightTime of 5.
                    eventParameters.Add("route", "dubai - russia");
                    eventParameters.Add("tier", "Tier2");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[5].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[5].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 3f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 695f);
					PlayerPrefs.SetFloat ("maxspeed", 1580f);
					PlayerPrefs.SetInt ("passnum", 200);
					PlayerPrefs.SetFloat ("readytodec", 5613f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 5613f);
					PlayerPrefs.SetFloat ("radio2end", 6113f);
					PlayerPrefs.SetInt ("sickAfterRadio", 30);
					PlayerPrefs.SetInt ("great", 125);
					PlayerPrefs.SetInt ("ok", 50);
					PlayerPrefs.SetFloat ("flightTime", 5f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[5].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 3000f);
					PlayerPrefs.SetFloat ("foodend", 3500f);
					PlayerPrefs.SetInt ("sicknum", 4);
					PlayerPrefs.SetFloat ("startrunway", 6813f);
					PlayerPrefs.SetFloat ("endrunway", 7353f);
					PlayerPrefs.SetInt ("turbnum", 2);
					PlayerPrefs.SetFloat ("turb1start", 1500f);
					PlayerPrefs.SetFloat ("turb1end", 2700f);
					PlayerPrefs.SetFloat ("turb2start", 3600f);
					PlayerPrefs.SetFloat ("turb2end", 5000f);
					PlayerPrefs.SetFloat ("turb3start", 0f);
					PlayerPrefs.SetFloat ("turb3end", 0f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 2500f);
					PlayerPrefs.SetFloat ("fueldis", 3726f);
					PlayerPrefs.SetFloat ("soundpitch", 300 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 8);
					PlayerPrefs.SetFloat ("backstartmove", 6463);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 23f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "russiadubai");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "francedubai") || (city1 + city2 == "dubaifrance"))
				{
                    // Tier2 route using structToUse row 6. It is the first route with three
                    // turbulence windows, and divide drops to 2.5.
                    eventParameters.Add("route", "dubai - france");
                    eventParameters.Add("tier", "Tier2");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[6].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[6].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2.5f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 695f);
					PlayerPrefs.SetFloat ("maxspeed", 1580f);
					PlayerPrefs.SetInt ("passnum", 200);
					PlayerPrefs.SetFloat ("readytodec", 6980f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 6980f);
					PlayerPrefs.SetFloat ("radio2end", 7480f);
					PlayerPrefs.SetInt ("sickAfterRadio", 30);
					PlayerPrefs.SetInt ("great", 125);
					PlayerPrefs.SetInt ("ok", 50);
					PlayerPrefs.SetFloat ("flightTime", 7f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[6].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 4500f);
					PlayerPrefs.SetFloat ("foodend", 5000f);
					PlayerPrefs.SetInt ("sicknum", 4);
					PlayerPrefs.SetFloat ("startrunway", 8180f);
					PlayerPrefs.SetFloat ("endrunway", 8719.98f);
					// turbnum 3: windows at 1500 to 2700, 3000 to 4000 and 5100 to 6400. Only the
					// fourth pair is 0.
					PlayerPrefs.SetInt ("turbnum", 3);
					PlayerPrefs.SetFloat ("turb1start", 1500f);
					PlayerPrefs.SetFloat ("turb1end", 2700f);
					PlayerPrefs.SetFloat ("turb2start", 3000f);
					PlayerPrefs.SetFloat ("turb2end", 4000f);
					PlayerPrefs.SetFloat ("turb3start", 5100f);
					PlayerPrefs.SetFloat ("turb3end", 6400f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 2500f);
					PlayerPrefs.SetFloat ("fueldis", 4400f);
					PlayerPrefs.SetFloat ("soundpitch", 300 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 8);
					PlayerPrefs.SetFloat ("backstartmove", 7830);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 23f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "francedubai");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "russiachina") || (city1 + city2 == "chinarussia"))
				{
                    // Tier2 route using structToUse row 7, with the same three-window layout as
                    // the previous route but a third window that ends at 7200.
                    eventParameters.Add("route", "china - russia");
                    eventParameters.Add("tier", "Tier2");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[7].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[7].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2.5f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 695f);
					PlayerPrefs.SetFloat ("maxspeed", 1580f);
					PlayerPrefs.SetInt ("passnum", 200);
					PlayerPrefs.SetFloat ("readytodec", 7865f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 7865f);
					PlayerPrefs.SetFloat ("radio2end", 8365f);
					PlayerPrefs.SetInt ("sickAfterRadio", 30);
					PlayerPrefs.SetInt ("great", 125);
					PlayerPrefs.SetInt ("ok", 50);
					PlayerPrefs.SetFloat ("flightTime", 7.5f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[7].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 4500f);
					PlayerPrefs.SetFloat ("foodend", 5000f);
					PlayerPrefs.SetInt ("sicknum", 4);
					PlayerPrefs.SetFloat ("startrunway", 9063f);
					PlayerPrefs.SetFloat ("endrunway", 9602.98f);
					PlayerPrefs.SetInt ("turbnum", 3);
					PlayerPrefs.SetFloat ("turb1start", 1500f);
					PlayerPrefs.SetFloat ("turb1end", 2700f);
					PlayerPrefs.SetFloat ("turb2start", 3000f);
					PlayerPrefs.SetFloat ("turb2end", 4000f);
					PlayerPrefs.SetFloat ("turb3start", 5100f);
					PlayerPrefs.SetFloat ("turb3end", 7200f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 2500f);
					PlayerPrefs.SetFloat ("fueldis", 4825f);
					PlayerPrefs.SetFloat ("soundpitch", 300 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 8);
					PlayerPrefs.SetFloat ("backstartmove", 8713);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 23f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "russiachina");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "brazilusa") || (city1 + city2 == "usabrazil"))
				{
                    // Last Tier2 route, using structToUse row 8. Its third turbulence window ends
                    // at 7500.
                    eventParameters.Add("route", "usa - brazil");
                    eventParameters.Add("tier", "Tier2");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[8].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[8].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2.5f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 695f);
					PlayerPrefs.SetFloat ("maxspeed", 1580f);
					PlayerPrefs.SetInt ("passnum", 200);
					PlayerPrefs.SetFloat ("readytodec", 8065f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 8065f);
					PlayerPrefs.SetFloat ("radio2end", 8565f);
					PlayerPrefs.SetInt ("sickAfterRadio", 30);
					PlayerPrefs.SetInt ("great", 125);
					PlayerPrefs.SetInt ("ok", 50);
					PlayerPrefs.SetFloat ("flightTime", 7.9f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[8].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 4500f);
					PlayerPrefs.SetFloat ("foodend", 5000f);
					PlayerPrefs.SetInt ("sicknum", 4);
					PlayerPrefs.SetFloat ("startrunway", 9265f);
					PlayerPrefs.SetFloat ("endrunway", 9804.98f);
					PlayerPrefs.SetInt ("turbnum", 3);
					PlayerPrefs.SetFloat ("turb1start", 1500f);
					PlayerPrefs.SetFloat ("turb1end", 2700f);
					PlayerPrefs.SetFloat ("turb2start", 3000f);
					PlayerPrefs.SetFloat ("turb2end", 4000f);
					PlayerPrefs.SetFloat ("turb3start", 5100f);
					PlayerPrefs.SetFloat ("turb3end", 7500f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 2500f);
					PlayerPrefs.SetFloat ("fueldis", 4925f);
					PlayerPrefs.SetFloat ("soundpitch", 300 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 8);
					PlayerPrefs.SetFloat ("backstartmove", 8915);
					// backgroundlim is 8.1 here, while foregroundlim stays at 8.3.
					PlayerPrefs.SetFloat ("backgroundlim", 8.1f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 23f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "brazilusa");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "israelchina") || (city1 + city2 == "chinaisrael"))
				{
                    // First Tier3 route, using structToUse row 9. passnum rises to 350, and great,
                    // ok and sickAfterRadio take their Tier3 values.
                    eventParameters.Add("route", "israel - china");
                    eventParameters.Add("tier", "Tier3");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[9].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[9].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 4f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 825f);
					PlayerPrefs.SetFloat ("maxspeed", 1900f);
					PlayerPrefs.SetInt ("passnum", 350);
					PlayerPrefs.SetFloat ("readytodec", 13400f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 13400f);
					// radio2 spans 13400 to 15000, a 1600-unit window, wider than the 300 or 500
					// units of the earlier tiers.
					PlayerPrefs.SetFloat ("radio2end", 15000f);
					PlayerPrefs.SetInt ("sickAfterRadio", 50);
					PlayerPrefs.SetInt ("great", 300);
					PlayerPrefs.SetInt ("ok", 100);
					PlayerPrefs.SetFloat ("flightTime", 9.3f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[9].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 7600f);
					PlayerPrefs.SetFloat ("foodend", 8400f);
					PlayerPrefs.SetInt ("sicknum", 5);
					PlayerPrefs.SetFloat ("startrunway", 15201);
					PlayerPrefs.SetFloat ("endrunway", 15741f);
					PlayerPrefs.SetInt ("turbnum", 3);
					PlayerPrefs.SetFloat ("turb1start", 2500f);
					PlayerPrefs.SetFloat ("turb1end", 3500f);
					PlayerPrefs.SetFloat ("turb2start", 5000f);
					PlayerPrefs.SetFloat ("turb2end", 6000f);
					PlayerPrefs.SetFloat ("turb3start", 9000f);
					PlayerPrefs.SetFloat ("turb3end", 12000f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 3000);
					PlayerPrefs.SetFloat ("fueldis", 7900);
					// 200 / 60000f is about 0.003333, the value every route from Tier3 onward
					// writes.
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 5);
					PlayerPrefs.SetFloat ("backstartmove", 14700f);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "israelchina");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "usafrance") || (city1 + city2 == "franceusa"))
				{
                    // Tier3 route using structToUse row 10, with two turbulence windows instead of
                    // the three most Tier3 routes set.
                    eventParameters.Add("route", "france - usa");
                    eventParameters.Add("tier", "Tier3");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[10].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[10].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 4f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 825f);
					PlayerPrefs.SetFloat ("maxspeed", 1900f);
					PlayerPrefs.SetInt ("passnum", 350);
					PlayerPrefs.SetFloat ("readytodec", 7000f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 7000f);
					PlayerPrefs.SetFloat ("radio2end", 7500f);
					PlayerPrefs.SetInt ("sickAfterRadio", 50);
					PlayerPrefs.SetInt ("great", 300);
					PlayerPrefs.SetInt ("ok", 100);
					PlayerPrefs.SetFloat ("flightTime", 7.2f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[10].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 4300f);
					PlayerPrefs.SetFloat ("foodend", 4900f);
					PlayerPrefs.SetInt ("sicknum", 5);
					// The runway runs from 8847.44 to 9387.413, about 540 units, the same span as
					// the other routes.
					PlayerPrefs.SetFloat ("startrunway", 8847.44f);
					PlayerPrefs.SetFloat ("endrunway", 9387.413f);
					PlayerPrefs.SetInt ("turbnum", 2);
					PlayerPrefs.SetFloat ("turb1start", 2500f);
					PlayerPrefs.SetFloat ("turb1end", 3500f);
					PlayerPrefs.SetFloat ("turb2start", 5000f);
					PlayerPrefs.SetFloat ("turb2end", 6000f);
					PlayerPrefs.SetFloat ("turb3start", 0f);
					PlayerPrefs.SetFloat ("turb3end", 0f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 3000);
					PlayerPrefs.SetFloat ("fueldis", 4725);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 5);
					PlayerPrefs.SetFloat ("backstartmove", 8337);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "franceusa");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "dubaichina") || (city1 + city2 == "chinadubai"))
				{
                    // Tier3 route using structToUse row 11, with three turbulence windows ending
                    // at 9800.
                    eventParameters.Add("route", "china - dubai");
                    eventParameters.Add("tier", "Tier3");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[11].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[11].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 3f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 825f);
					PlayerPrefs.SetFloat ("maxspeed", 1900f);
					PlayerPrefs.SetInt ("passnum", 350);
					PlayerPrefs.SetFloat ("readytodec", 10210f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 10210f);
					PlayerPrefs.SetFloat ("radio2end", 11800f);
					PlayerPrefs.SetInt ("sickAfterRadio", 50);
					PlayerPrefs.SetInt ("great", 300);
					PlayerPrefs.SetInt ("ok", 100);
					PlayerPrefs.SetFloat ("flightTime", 8.5f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[11].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 6000f);
					PlayerPrefs.SetFloat ("foodend", 6800f);
					PlayerPrefs.SetInt ("sicknum", 5);
					PlayerPrefs.SetFloat ("startrunway", 12010);
					PlayerPrefs.SetFloat ("endrunway", 12550f);
					PlayerPrefs.SetInt ("turbnum", 3);
					PlayerPrefs.SetFloat ("turb1start", 2000f);
					PlayerPrefs.SetFloat ("turb1end", 3000f);
					PlayerPrefs.SetFloat ("turb2start", 4000f);
					PlayerPrefs.SetFloat ("turb2end", 4800f);
					PlayerPrefs.SetFloat ("turb3start", 7000f);
					PlayerPrefs.SetFloat ("turb3end", 9800f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 3000);
					PlayerPrefs.SetFloat ("fueldis", 6300);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 5);
					PlayerPrefs.SetFloat ("backstartmove", 11700f);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "dubaichina");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "russiajapan") || (city1 + city2 == "japanrussia"))
				{
                    // Tier3 route using structToUse row 12. flightTime is 9.7, and the food window
                    // is 6850 to 7650.
                    eventParameters.Add("route", "russia - japan");
                    eventParameters.Add("tier", "Tier3");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[12].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[12].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 3f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 825f);
					PlayerPrefs.SetFloat ("maxspeed", 1900f);
					PlayerPrefs.SetInt ("passnum", 350);
					PlayerPrefs.SetFloat ("readytodec", 11995f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 11995f);
					PlayerPrefs.SetFloat ("radio2end", 13595f);
					PlayerPrefs.SetInt ("sickAfterRadio", 50);
					PlayerPrefs.SetInt ("great", 300);
					PlayerPrefs.SetInt ("ok", 100);
					PlayerPrefs.SetFloat ("flightTime", 9.7f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[12].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 6850f);
					PlayerPrefs.SetFloat ("foodend", 7650f);
					PlayerPrefs.SetInt ("sicknum", 5);
					PlayerPrefs.SetFloat ("startrunway", 13795);
					PlayerPrefs.SetFloat ("endrunway", 14335f);
					PlayerPrefs.SetInt ("turbnum", 3);
					PlayerPrefs.SetFloat ("turb1start", 2000f);
					PlayerPrefs.SetFloat ("turb1end", 3000f);
					PlayerPrefs.SetFloat ("turb2start", 4000f);
					PlayerPrefs.SetFloat ("turb2end", 5800f);
					PlayerPrefs.SetFloat ("turb3start", 8000f);
					PlayerPrefs.SetFloat ("turb3end", 11000f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 3000);
					PlayerPrefs.SetFloat ("fueldis", 7200);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 5);
					PlayerPrefs.SetFloat ("backstartmove", 13295f);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "russiajapan");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "russiausa") || (city1 + city2 == "usarussia"))
				{
                    // Tier3 route using structToUse row 13. Its backstartmove of 13295 is the same
                    // value the russia-japan branch writes.
                    eventParameters.Add("route", "usa - russia");
                    eventParameters.Add("tier", "Tier3");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[13].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[13].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 3f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 825f);
					PlayerPrefs.SetFloat ("maxspeed", 1900f);
					PlayerPrefs.SetInt ("passnum", 350);
					PlayerPrefs.SetFloat ("readytodec", 12364f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 12364f);
					PlayerPrefs.SetFloat ("radio2end", 13764f);
					PlayerPrefs.SetInt ("sickAfterRadio", 50);
					PlayerPrefs.SetInt ("great", 300);
					PlayerPrefs.SetInt ("ok", 100);
					PlayerPrefs.SetFloat ("flightTime", 9.9f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[13].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 3000f);
					PlayerPrefs.SetFloat ("foodend", 3800f);
					PlayerPrefs.SetInt ("sicknum", 5);
					PlayerPrefs.SetFloat ("startrunway", 14164);
					PlayerPrefs.SetFloat ("endrunway", 14704f);
					PlayerPrefs.SetInt ("turbnum", 3);
					PlayerPrefs.SetFloat ("turb1start", 4000f);
					PlayerPrefs.SetFloat ("turb1end", 5000f);
					PlayerPrefs.SetFloat ("turb2start", 6000f);
					PlayerPrefs.SetFloat ("turb2end", 7800f);
					PlayerPrefs.SetFloat ("turb3start", 8000f);
					PlayerPrefs.SetFloat ("turb3end", 12000f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 3000);
					PlayerPrefs.SetFloat ("fueldis", 7400);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 5);
					PlayerPrefs.SetFloat ("backstartmove", 13295f);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "usarussia");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "dubaijapan") || (city1 + city2 == "japandubai"))
				{
                    // Tier3 route using structToUse row 14. Its food window, 12000 to 12800,
                    // starts later than radio2start at 13000 minus a thousand.
                    eventParameters.Add("route", "japan - dubai");
                    eventParameters.Add("tier", "Tier3");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[14].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[14].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 3f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 825f);
					PlayerPrefs.SetFloat ("maxspeed", 1900f);
					PlayerPrefs.SetInt ("passnum", 350);
					PlayerPrefs.SetFloat ("readytodec", 13000f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 13000f);
					PlayerPrefs.SetFloat ("radio2end", 14300f);
					PlayerPrefs.SetInt ("sickAfterRadio", 50);
					PlayerPrefs.SetInt ("great", 300);
					PlayerPrefs.SetInt ("ok", 100);
					PlayerPrefs.SetFloat ("flightTime", 10.3f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[14].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 12000f);
					PlayerPrefs.SetFloat ("foodend", 12800f);
					PlayerPrefs.SetInt ("sicknum", 5);
					PlayerPrefs.SetFloat ("startrunway", 14750);
					PlayerPrefs.SetFloat ("endrunway", 15290f);
					PlayerPrefs.SetInt ("turbnum", 3);
					PlayerPrefs.SetFloat ("turb1start", 2000f);
					PlayerPrefs.SetFloat ("turb1end", 3500f);
					PlayerPrefs.SetFloat ("turb2start", 4000f);
					PlayerPrefs.SetFloat ("turb2end", 6800f);
					PlayerPrefs.SetFloat ("turb3start", 8000f);
					PlayerPrefs.SetFloat ("turb3end", 11000f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 3000);
					PlayerPrefs.SetFloat ("fueldis", 7650);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 5);
					PlayerPrefs.SetFloat ("backstartmove", 14150f);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "dubaijapan");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "francechina") || (city1 + city2 == "chinafrance"))
				{
                    // Tier3 route using structToUse row 15. radio2 ends at 15000, just under
                    // startrunway at 15243.
                    eventParameters.Add("route", "china - france");
                    eventParameters.Add("tier", "Tier3");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[15].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[15].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 3f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 825f);
					PlayerPrefs.SetFloat ("maxspeed", 1900f);
					PlayerPrefs.SetInt ("passnum", 350);
					PlayerPrefs.SetFloat ("readytodec", 13443f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 13443f);
					PlayerPrefs.SetFloat ("radio2end", 15000f);
					PlayerPrefs.SetInt ("sickAfterRadio", 50);
					PlayerPrefs.SetInt ("great", 300);
					PlayerPrefs.SetInt ("ok", 100);
					PlayerPrefs.SetFloat ("flightTime", 10.8f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[15].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 7600f);
					PlayerPrefs.SetFloat ("foodend", 8400f);
					PlayerPrefs.SetInt ("sicknum", 5);
					PlayerPrefs.SetFloat ("startrunway", 15243);
					PlayerPrefs.SetFloat ("endrunway", 15783f);
					PlayerPrefs.SetInt ("turbnum", 3);
					PlayerPrefs.SetFloat ("turb1start", 2000f);
					PlayerPrefs.SetFloat ("turb1end", 3500f);
					PlayerPrefs.SetFloat ("turb2start", 4000f);
					PlayerPrefs.SetFloat ("turb2end", 7000f);
					PlayerPrefs.SetFloat ("turb3start", 8600f);
					PlayerPrefs.SetFloat ("turb3end", 12000f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 3000);
					PlayerPrefs.SetFloat ("fueldis", 7900);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 5);
					PlayerPrefs.SetFloat ("backstartmove", 14743);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "francechina");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "francebrazil") || (city1 + city2 == "brazilfrance"))
				{
                    // Tier3 route using structToUse row 16. backgroundlim is 8.1 here, as in the
                    // other branches that include brazil.
                    eventParameters.Add("route", "brazil - france");
                    eventParameters.Add("tier", "Tier3");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[16].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[16].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 3f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 825f);
					PlayerPrefs.SetFloat ("maxspeed", 1900f);
					PlayerPrefs.SetInt ("passnum", 350);
					PlayerPrefs.SetFloat ("readytodec", 14311);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 14311);
					PlayerPrefs.SetFloat ("radio2end", 15611f);
					PlayerPrefs.SetInt ("sickAfterRadio", 50);
					PlayerPrefs.SetInt ("great", 300);
					PlayerPrefs.SetInt ("ok", 100);
					PlayerPrefs.SetFloat ("flightTime", 11.1f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[16].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 13000f);
					PlayerPrefs.SetFloat ("foodend", 13800f);
					PlayerPrefs.SetInt ("sicknum", 5);
					PlayerPrefs.SetFloat ("startrunway", 16111f);
					PlayerPrefs.SetFloat ("endrunway", 16651f);
					PlayerPrefs.SetInt ("turbnum", 3);
					PlayerPrefs.SetFloat ("turb1start", 2000f);
					PlayerPrefs.SetFloat ("turb1end", 4000f);
					PlayerPrefs.SetFloat ("turb2start", 5000f);
					PlayerPrefs.SetFloat ("turb2end", 7000f);
					PlayerPrefs.SetFloat ("turb3start", 7600f);
					PlayerPrefs.SetFloat ("turb3end", 13000f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 3000);
					PlayerPrefs.SetFloat ("fueldis", 8330f);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 5);
					PlayerPrefs.SetFloat ("backstartmove", 15611f);
					PlayerPrefs.SetFloat ("backgroundlim", 8.1f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "francebrazil");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "israeljapan") || (city1 + city2 == "japanisrael"))
				{
                    // Tier3 route using structToUse row 17, with two turbulence windows and divide
                    // set to 2.
                    eventParameters.Add("route", "israel - japan");
                    eventParameters.Add("tier", "Tier3");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[17].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[17].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 825f);
					PlayerPrefs.SetFloat ("maxspeed", 1900f);
					PlayerPrefs.SetInt ("passnum", 350);
					PlayerPrefs.SetFloat ("readytodec", 9600f);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 9600f);
					PlayerPrefs.SetFloat ("radio2end", 11000f);
					PlayerPrefs.SetInt ("sickAfterRadio", 50);
					PlayerPrefs.SetInt ("great", 300);
					PlayerPrefs.SetInt ("ok", 100);
					PlayerPrefs.SetFloat ("flightTime", 11.9f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[17].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 5700f);
					PlayerPrefs.SetFloat ("foodend", 6500f);
					PlayerPrefs.SetInt ("sicknum", 5);
					PlayerPrefs.SetFloat ("startrunway", 11488);
					PlayerPrefs.SetFloat ("endrunway", 12028f);
					PlayerPrefs.SetInt ("turbnum", 2);
					PlayerPrefs.SetFloat ("turb1start", 2000f);
					PlayerPrefs.SetFloat ("turb1end", 4000f);
					PlayerPrefs.SetFloat ("turb2start", 7000f);
					PlayerPrefs.SetFloat ("turb2end", 9000f);
					PlayerPrefs.SetFloat ("turb3start", 0f);
					PlayerPrefs.SetFloat ("turb3end", 0f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 3000);
					PlayerPrefs.SetFloat ("fueldis", 6020);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 5);
					PlayerPrefs.SetFloat ("backstartmove", 10988);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "israeljapan");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "israelusa") || (city1 + city2 == "usaisrael"))
				{
                    // Last Tier3 route, using structToUse row 18. Its second turbulence window is
                    // short, 4900 to 5300.
                    eventParameters.Add("route", "israel - usa");
                    eventParameters.Add("tier", "Tier3");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[18].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[18].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 825f);
					PlayerPrefs.SetFloat ("maxspeed", 1900f);
					PlayerPrefs.SetInt ("passnum", 350);
					PlayerPrefs.SetFloat ("readytodec", 9979);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 9979);
					PlayerPrefs.SetFloat ("radio2end", 11297f);
					PlayerPrefs.SetInt ("sickAfterRadio", 50);
					PlayerPrefs.SetInt ("great", 300);
					PlayerPrefs.SetInt ("ok", 100);
					PlayerPrefs.SetFloat ("flightTime", 12.3f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[18].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 5900f);
					PlayerPrefs.SetFloat ("foodend", 6700f);
					PlayerPrefs.SetInt ("sicknum", 5);
					PlayerPrefs.SetFloat ("startrunway", 11797);
					PlayerPrefs.SetFloat ("endrunway", 12336.9f);
					PlayerPrefs.SetInt ("turbnum", 3);
					PlayerPrefs.SetFloat ("turb1start", 2000f);
					PlayerPrefs.SetFloat ("turb1end", 4000f);
					PlayerPrefs.SetFloat ("turb2start", 4900f);
					PlayerPrefs.SetFloat ("turb2end", 5300f);
					PlayerPrefs.SetFloat ("turb3start", 7000f);
					PlayerPrefs.SetFloat ("turb3end", 9000f);
					PlayerPrefs.SetFloat ("turb4start", 0f);
					PlayerPrefs.SetFloat ("turb4end", 0f);
					PlayerPrefs.SetFloat ("speed", 3000);
					PlayerPrefs.SetFloat ("fueldis", 6170);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 5);
					PlayerPrefs.SetFloat ("backstartmove", 11297);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "israelusa");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "francejapan") || (city1 + city2 == "japanfrance"))
				{
                    // First Tier4 route, using structToUse row 19. speed rises to 3500, and all
                    // four turbulence windows get non-zero bounds.
                    eventParameters.Add("route", "France - Japan");
                    eventParameters.Add("tier", "Tier4");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[19].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[19].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 955f);
					PlayerPrefs.SetFloat ("maxspeed", 2210f);
					PlayerPrefs.SetInt ("passnum", 450);
					PlayerPrefs.SetFloat ("readytodec", 10249);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 10249);
					PlayerPrefs.SetFloat ("radio2end", 11649f);
					PlayerPrefs.SetInt ("sickAfterRadio", 75);
					PlayerPrefs.SetInt ("great", 350);
					PlayerPrefs.SetInt ("ok", 250);
					PlayerPrefs.SetFloat ("flightTime", 12.5f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[19].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 6000f);
					PlayerPrefs.SetFloat ("foodend", 6800f);
					PlayerPrefs.SetInt ("sicknum", 10);
					PlayerPrefs.SetFloat ("startrunway", 12049);
					PlayerPrefs.SetFloat ("endrunway", 12589f);
					// turbnum 4: windows at 1500 to 3000, 3500 to 4500, 7000 to 8000 and 8600 to
					// 9700.
					PlayerPrefs.SetInt ("turbnum", 4);
					PlayerPrefs.SetFloat ("turb1start", 1500f);
					PlayerPrefs.SetFloat ("turb1end", 3000f);
					PlayerPrefs.SetFloat ("turb2start", 3500f);
					PlayerPrefs.SetFloat ("turb2end", 4500f);
					PlayerPrefs.SetFloat ("turb3start", 7000f);
					PlayerPrefs.SetFloat ("turb3end", 8000f);
					PlayerPrefs.SetFloat ("turb4start", 8600f);
					PlayerPrefs.SetFloat ("turb4end", 9700f);
					PlayerPrefs.SetFloat ("speed", 3500);
					PlayerPrefs.SetFloat ("fueldis", 6300);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 4);
					PlayerPrefs.SetFloat ("backstartmove", 11549);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "francejapan");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "israelbrazil") || (city1 + city2 == "brazilisrael"))
				{
                    // Tier4 route using structToUse row 20, with the same four-window layout as
                    // the France-Japan branch except that the last window ends at 10000.
                    eventParameters.Add("route", "israel - brazil");
                    eventParameters.Add("tier", "Tier4");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[20].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[20].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 955f);
					PlayerPrefs.SetFloat ("maxspeed", 2210f);
					PlayerPrefs.SetInt ("passnum", 450);
					PlayerPrefs.SetFloat ("readytodec", 11136);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 11136);
					PlayerPrefs.SetFloat ("radio2end", 12500f);
					PlayerPrefs.SetInt ("sickAfterRadio", 75);
					PlayerPrefs.SetInt ("great", 350);
					PlayerPrefs.SetInt ("ok", 250);
					PlayerPrefs.SetFloat ("flightTime", 13.2f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[20].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 6000f);
					PlayerPrefs.SetFloat ("foodend", 6800f);
					PlayerPrefs.SetInt ("sicknum", 10);
					PlayerPrefs.SetFloat ("startrunway", 12936);
					PlayerPrefs.SetFloat ("endrunway", 13476f);
					PlayerPrefs.SetInt ("turbnum", 4);
					PlayerPrefs.SetFloat ("turb1start", 1500f);
					PlayerPrefs.SetFloat ("turb1end", 3000f);
					PlayerPrefs.SetFloat ("turb2start", 3500f);
					PlayerPrefs.SetFloat ("turb2end", 4500f);
					PlayerPrefs.SetFloat ("turb3start", 7000f);
					PlayerPrefs.SetFloat ("turb3end", 8000f);
					PlayerPrefs.SetFloat ("turb4start", 8600f);
					PlayerPrefs.SetFloat ("turb4end", 10000f);
					PlayerPrefs.SetFloat ("speed", 3500);
					PlayerPrefs.SetFloat ("fueldis", 6750);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 4);
					PlayerPrefs.SetFloat ("backstartmove", 12436);
					PlayerPrefs.SetFloat ("backgroundlim", 8.1f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "israelbrazil");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "russiabrazil") || (city1 + city2 == "brazilrussia"))
				{
                    // Tier4 route using structToUse row 21. nameForStars is brazilrussia whichever
                    // city was picked first.
                    eventParameters.Add("route", "brazil - russia");
                    eventParameters.Add("tier", "Tier4");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[21].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[21].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 955f);
					PlayerPrefs.SetFloat ("maxspeed", 2210f);
					PlayerPrefs.SetInt ("passnum", 450);
					PlayerPrefs.SetFloat ("readytodec", 11612);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 11612);
					PlayerPrefs.SetFloat ("radio2end", 13012f);
					PlayerPrefs.SetInt ("sickAfterRadio", 75);
					PlayerPrefs.SetInt ("great", 350);
					PlayerPrefs.SetInt ("ok", 250);
					PlayerPrefs.SetFloat ("flightTime", 14.3f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[21].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 4000f);
					PlayerPrefs.SetFloat ("foodend", 4800f);
					PlayerPrefs.SetInt ("sicknum", 10);
					PlayerPrefs.SetFloat ("startrunway", 13412);
					PlayerPrefs.SetFloat ("endrunway", 13951.98f);
					PlayerPrefs.SetInt ("turbnum", 4);
					PlayerPrefs.SetFloat ("turb1start", 1500f);
					PlayerPrefs.SetFloat ("turb1end", 5000f);
					PlayerPrefs.SetFloat ("turb2start", 5300f);
					PlayerPrefs.SetFloat ("turb2end", 6000f);
					PlayerPrefs.SetFloat ("turb3start", 7000f);
					PlayerPrefs.SetFloat ("turb3end", 8000f);
					PlayerPrefs.SetFloat ("turb4start", 8600f);
					PlayerPrefs.SetFloat ("turb4end", 10000f);
					PlayerPrefs.SetFloat ("speed", 3500);
					PlayerPrefs.SetFloat ("fueldis", 6980);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 4);
					PlayerPrefs.SetFloat ("backstartmove", 12912);
					PlayerPrefs.SetFloat ("backgroundlim", 8.1f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "brazilrussia");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "usadubai") || (city1 + city2 == "dubaiusa"))
				{
                    // Tier4 route using structToUse row 22. Along the distance values, turb4 (6000
                    // to 7500) lies before turb3 (9500 to 11000).
                    eventParameters.Add("route", "dubai - usa");
                    eventParameters.Add("tier", "Tier4");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[22].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[22].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 955f);
					PlayerPrefs.SetFloat ("maxspeed", 2210f);
					PlayerPrefs.SetInt ("passnum", 450);
					PlayerPrefs.SetFloat ("readytodec", 11884);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 11884);
					PlayerPrefs.SetFloat ("radio2end", 12484f);
					PlayerPrefs.SetInt ("sickAfterRadio", 75);
					PlayerPrefs.SetInt ("great", 350);
					PlayerPrefs.SetInt ("ok", 250);
					PlayerPrefs.SetFloat ("flightTime", 14.2f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[22].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 5000f);
					PlayerPrefs.SetFloat ("foodend", 6000f);
					PlayerPrefs.SetInt ("sicknum", 10);
					PlayerPrefs.SetFloat ("startrunway", 13684);
					PlayerPrefs.SetFloat ("endrunway", 14224f);
					PlayerPrefs.SetInt ("turbnum", 4);
					PlayerPrefs.SetFloat ("turb1start", 1500f);
					PlayerPrefs.SetFloat ("turb1end", 3000f);
					PlayerPrefs.SetFloat ("turb2start", 3500f);
					PlayerPrefs.SetFloat ("turb2end", 4500f);
					PlayerPrefs.SetFloat ("turb3start", 9500f);
					PlayerPrefs.SetFloat ("turb3end", 11000f);
					PlayerPrefs.SetFloat ("turb4start", 6000f);
					PlayerPrefs.SetFloat ("turb4end", 7500f);
					PlayerPrefs.SetFloat ("speed", 3500);
					PlayerPrefs.SetFloat ("fueldis", 7150);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 4);
					PlayerPrefs.SetFloat ("backstartmove", 13284);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "usadubai");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "usajapan") || (city1 + city2 == "japanusa"))
				{
                    // Tier4 route using structToUse row 23. Its distance-related values
                    // (readytodec, runway, food, turbulence, fueldis, backstartmove) match the
                    // china-usa branch below. Editing one branch does not change the other.
                    eventParameters.Add("route", "japan - usa");
                    eventParameters.Add("tier", "Tier4");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[23].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[23].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 955f);
					PlayerPrefs.SetFloat ("maxspeed", 2210f);
					PlayerPrefs.SetInt ("passnum", 450);
					PlayerPrefs.SetFloat ("readytodec", 11612);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 11612);
					PlayerPrefs.SetFloat ("radio2end", 13012f);
					PlayerPrefs.SetInt ("sickAfterRadio", 75);
					PlayerPrefs.SetInt ("great", 350);
					PlayerPrefs.SetInt ("ok", 250);
					PlayerPrefs.SetFloat ("flightTime", 14f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[23].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 3000f);
					PlayerPrefs.SetFloat ("foodend", 3800f);
					PlayerPrefs.SetInt ("sicknum", 10);
					PlayerPrefs.SetFloat ("startrunway", 13412);
					PlayerPrefs.SetFloat ("endrunway", 13951.98f);
					PlayerPrefs.SetInt ("turbnum", 4);
					PlayerPrefs.SetFloat ("turb1start", 3800f);
					PlayerPrefs.SetFloat ("turb1end", 4500f);
					PlayerPrefs.SetFloat ("turb2start", 5000f);
					PlayerPrefs.SetFloat ("turb2end", 6000f);
					PlayerPrefs.SetFloat ("turb3start", 7000f);
					PlayerPrefs.SetFloat ("turb3end", 9000f);
					PlayerPrefs.SetFloat ("turb4start", 9600f);
					PlayerPrefs.SetFloat ("turb4end", 11000f);
					PlayerPrefs.SetFloat ("speed", 3500);
					PlayerPrefs.SetFloat ("fueldis", 6980);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 4);
					PlayerPrefs.SetFloat ("backstartmove", 12912);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "usajapan");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "usachina") || (city1 + city2 == "chinausa"))
				{
                    // Tier4 route using structToUse row 24. It differs from the japan-usa branch
                    // above only in the row index, flightTime 14.2, the logged route and
                    // nameForStars.
                    eventParameters.Add("route", "china - usa");
                    eventParameters.Add("tier", "Tier4");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[24].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[24].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 955f);
					PlayerPrefs.SetFloat ("maxspeed", 2210f);
					PlayerPrefs.SetInt ("passnum", 450);
					PlayerPrefs.SetFloat ("readytodec", 11612);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 11612);
					PlayerPrefs.SetFloat ("radio2end", 13012f);
					PlayerPrefs.SetInt ("sickAfterRadio", 75);
					PlayerPrefs.SetInt ("great", 350);
					PlayerPrefs.SetInt ("ok", 250);
					PlayerPrefs.SetFloat ("flightTime", 14.2f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[24].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 3000f);
					PlayerPrefs.SetFloat ("foodend", 3800f);
					PlayerPrefs.SetInt ("sicknum", 10);
					PlayerPrefs.SetFloat ("startrunway", 13412);
					PlayerPrefs.SetFloat ("endrunway", 13951.98f);
					PlayerPrefs.SetInt ("turbnum", 4);
					PlayerPrefs.SetFloat ("turb1start", 3800f);
					PlayerPrefs.SetFloat ("turb1end", 4500f);
					PlayerPrefs.SetFloat ("turb2start", 5000f);
					PlayerPrefs.SetFloat ("turb2end", 6000f);
					PlayerPrefs.SetFloat ("turb3start", 7000f);
					PlayerPrefs.SetFloat ("turb3end", 9000f);
					PlayerPrefs.SetFloat ("turb4start", 9600f);
					PlayerPrefs.SetFloat ("turb4end", 11000f);
					PlayerPrefs.SetFloat ("speed", 3500);
					PlayerPrefs.SetFloat ("fueldis", 6980);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 4);
					PlayerPrefs.SetFloat ("backstartmove", 12912);
					PlayerPrefs.SetFloat ("backgroundlim", 8.3f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "usachina");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "brazildubai") || (city1 + city2 == "dubaibrazil"))
				{
                    // Tier4 route using structToUse row 25, with turbulence windows spread from
                    // 2000 to 12000.
                    eventParameters.Add("route", "brazil - dubai");
                    eventParameters.Add("tier", "Tier4");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[25].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[25].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 955f);
					PlayerPrefs.SetFloat ("maxspeed", 2210f);
					PlayerPrefs.SetInt ("passnum", 450);
					PlayerPrefs.SetFloat ("readytodec", 13200);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 13200);
					PlayerPrefs.SetFloat ("radio2end", 14600f);
					PlayerPrefs.SetInt ("sickAfterRadio", 75);
					PlayerPrefs.SetInt ("great", 350);
					PlayerPrefs.SetInt ("ok", 250);
					PlayerPrefs.SetFloat ("flightTime", 15f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[25].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 7000f);
					PlayerPrefs.SetFloat ("foodend", 7800f);
					PlayerPrefs.SetInt ("sicknum", 10);
					PlayerPrefs.SetFloat ("startrunway", 15062);
					PlayerPrefs.SetFloat ("endrunway", 15602f);
					PlayerPrefs.SetInt ("turbnum", 4);
					PlayerPrefs.SetFloat ("turb1start", 2000f);
					PlayerPrefs.SetFloat ("turb1end", 4500f);
					PlayerPrefs.SetFloat ("turb2start", 5000f);
					PlayerPrefs.SetFloat ("turb2end", 6500f);
					PlayerPrefs.SetFloat ("turb3start", 8000f);
					PlayerPrefs.SetFloat ("turb3end", 9000f);
					PlayerPrefs.SetFloat ("turb4start", 10000f);
					PlayerPrefs.SetFloat ("turb4end", 12000f);
					PlayerPrefs.SetFloat ("speed", 3500);
					PlayerPrefs.SetFloat ("fueldis", 7810);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 4);
					PlayerPrefs.SetFloat ("backstartmove", 14500);
					PlayerPrefs.SetFloat ("backgroundlim", 8.1f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "brazildubai");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "brazilchina") || (city1 + city2 == "chinabrazil"))
				{
                    // Tier4 route using structToUse row 26. It is the second-longest route in this
                    // method, with flightTime 21.9 and the runway starting at 20063.
                    eventParameters.Add("route", "brazil - china");
                    eventParameters.Add("tier", "Tier4");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[26].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[26].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 955f);
					PlayerPrefs.SetFloat ("maxspeed", 2210f);
					PlayerPrefs.SetInt ("passnum", 450);
					PlayerPrefs.SetFloat ("readytodec", 18263);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 18263);
					PlayerPrefs.SetFloat ("radio2end", 19663f);
					PlayerPrefs.SetInt ("sickAfterRadio", 75);
					PlayerPrefs.SetInt ("great", 350);
					PlayerPrefs.SetInt ("ok", 250);
					PlayerPrefs.SetFloat ("flightTime", 21.9f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[26].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 10000f);
					PlayerPrefs.SetFloat ("foodend", 11000f);
					PlayerPrefs.SetInt ("sicknum", 10);
					PlayerPrefs.SetFloat ("startrunway", 20063);
					PlayerPrefs.SetFloat ("endrunway", 20602.9f);
					PlayerPrefs.SetInt ("turbnum", 4);
					PlayerPrefs.SetFloat ("turb1start", 2000f);
					PlayerPrefs.SetFloat ("turb1end", 4500f);
					PlayerPrefs.SetFloat ("turb2start", 5000f);
					PlayerPrefs.SetFloat ("turb2end", 9000f);
					PlayerPrefs.SetFloat ("turb3start", 11500f);
					PlayerPrefs.SetFloat ("turb3end", 15000f);
					PlayerPrefs.SetFloat ("turb4start", 16000f);
					PlayerPrefs.SetFloat ("turb4end", 17500f);
					PlayerPrefs.SetFloat ("speed", 3500);
					PlayerPrefs.SetFloat ("fueldis", 10310);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 4);
					PlayerPrefs.SetFloat ("backstartmove", 19563);
					PlayerPrefs.SetFloat ("backgroundlim", 8.1f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "brazilchina");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
				else if ((city1 + city2 == "braziljapan") || (city1 + city2 == "japanbrazil"))
				{
                    // Last branch, using structToUse row 27. Every route can start only if
                    // structToUse has at least 28 rows. A selected, unlocked and affordable pair
                    // that matches none of these branches gets no further action after the money
                    // deduction.
                    eventParameters.Add("route", "japan - brazil");
                    eventParameters.Add("tier", "Tier4");
                    AnalyticsManager.LogEvent("flightStarted", eventParameters);

                    PlayerPrefs.SetInt ("continueprice", DataBaseXML.instance.structToUse[27].continueCost);
					PlayerPrefs.SetInt ("minmoney", DataBaseXML.instance.structToUse[27].flyCost / 10);
					PlayerPrefs.SetFloat ("divide", 2f);
					PlayerPrefs.SetFloat ("finalhight", 0.39f);
					PlayerPrefs.SetFloat ("gearsmoke", 2.5f);
					PlayerPrefs.SetFloat ("minspeed", 955f);
					PlayerPrefs.SetFloat ("maxspeed", 2210f);
					PlayerPrefs.SetInt ("passnum", 450);
					PlayerPrefs.SetFloat ("readytodec", 20110);
					PlayerPrefs.SetFloat ("radio1start", 1000f);
					PlayerPrefs.SetFloat ("radio1end", 1500f);
					PlayerPrefs.SetFloat ("radio2start", 20110);
					PlayerPrefs.SetFloat ("radio2end", 21510f);
					PlayerPrefs.SetInt ("sickAfterRadio", 75);
					PlayerPrefs.SetInt ("great", 350);
					PlayerPrefs.SetInt ("ok", 250);
					PlayerPrefs.SetFloat ("flightTime", 22.9f);
					PlayerPrefs.SetFloat ("moneyMulti", DataBaseXML.instance.structToUse[27].multiplier);
					PlayerPrefs.SetFloat ("foodStart", 10000f);
					PlayerPrefs.SetFloat ("foodend", 11000f);
					PlayerPrefs.SetInt ("sicknum", 10);
					PlayerPrefs.SetFloat ("startrunway", 21910);
					PlayerPrefs.SetFloat ("endrunway", 22450f);
					PlayerPrefs.SetInt ("turbnum", 4);
					PlayerPrefs.SetFloat ("turb1start", 2000f);
					PlayerPrefs.SetFloat ("turb1end", 4500f);
					PlayerPrefs.SetFloat ("turb2start", 5000f);
					PlayerPrefs.SetFloat ("turb2end", 9000f);
					PlayerPrefs.SetFloat ("turb3start", 11500f);
					PlayerPrefs.SetFloat ("turb3end", 15000f);
					PlayerPrefs.SetFloat ("turb4start", 17000f);
					PlayerPrefs.SetFloat ("turb4end", 19000f);
					PlayerPrefs.SetFloat ("speed", 3500);
					PlayerPrefs.SetFloat ("fueldis", 11230);
					PlayerPrefs.SetFloat ("soundpitch", 200 / 60000f);
					PlayerPrefs.SetInt ("speedadd", 5);
					PlayerPrefs.SetFloat ("speedmove", 4);
					PlayerPrefs.SetFloat ("backstartmove", 21410);
					PlayerPrefs.SetFloat ("backgroundlim", 8.1f);
					PlayerPrefs.SetFloat ("foregroundlim", 8.3f);
					PlayerPrefs.SetFloat ("citymove", 26f);
					PlayerPrefs.SetString ("whatlevel", city1 + " - " + city2);
					PlayerPrefs.SetString ("nameForStars", "braziljapan");

					LoadingManager.instance.StartLoad (city1 + " - " + city2);
				}
			}
		}
	}

	/// <summary>
	/// Clears only the pin for the second selected city, using each pin type's static instance
	/// instead of the fields refreshed in Update. A city2 value that matches no case, such as an
	/// empty selection, does nothing.
	/// </summary>
	public void ClearCity2()
	{
		switch (city2)
		{
		case "brazil":
			brazilTouch.instance.Clear();
			break;
		case "usa":
			usaTouch.instance.Clear();
			break;
		case "france":
			franceTouch.instance.Clear();
			break;
		case "china":
			chinaTouch.instance.Clear();
			break;
		case "japan":
			japanTouch.instance.Clear();
			break;
		case "israel":
			israelTouch.instance.Clear();
			break;
		case "dubai":
			dubaiTouch.instance.Clear();
			break;
		case "russia":
			russiaTouch.instance.Clear();
			break;
		}
	}


	/// <summary>
	/// Resets the selection only while loading is false. Once a flight has started or the routes
	/// window has set loading, the selection stays until okbutton clears the flag.
	/// </summary>
	public void ClearButton ()
	    {
        if (!loading)
        {
            AudioSource.PlayClipAtPoint(click, transform.position);
            //countires
            usa.Clear();
            france.Clear();
            china.Clear();
            japan.Clear();
            israel.Clear();
            dubai.Clear();
            russia.Clear();
            brazil.Clear();
            // Returning pressCount to 0 means FlyButton ignores presses until two cities are
            // picked again.
            pressCount = 0;
            city1 = string.Empty;
            city2 = string.Empty;
            City1.text = string.Empty;
            City2.text = string.Empty;

            lineRenderer.SetPosition(0, new Vector3(0, 0, 0));
            lineRenderer.SetPosition(0, new Vector3(0, 0, 0));
            // A zero width at both ends makes the route line invisible without disabling the
            // LineRenderer.
            lineRenderer.SetWidth(0f, 0f);
            // Also hides the instruction object and empties the price text, so the map returns to
            // its no-selection look.
            instractions.SetActive(false);
            FlightCostText.text = string.Empty;
        }
	}


	/// <summary>
	/// Disables both collect buttons so that a second tap cannot start another video or claim
	/// twice. winBonus is what turns them back on.
	/// </summary>
	public void bonusVideoButton ()
	{
        collectBtn.interactable = false;
        collectDoubleBtn.interactable = false;
		RewardVideoManager.instance.ShowVideo ();
		FlurryAnalytics.logEvent ("Watched Video From Bonus");
	}

	/// <summary>
	/// Closes the panel and sets exitBonus, which stops Update from reopening it for as long as
	/// this instance lives.
	/// </summary>
	public void CloseWinBonus ()
	{
		exitBonus = true;
		bonusPanel.SetActive (false);
	}

	/// <summary>
	/// Pays the bonus, where multi doubles it. A reward of 100 adds 200 with multi and 100 without.
	/// It then moves the deadline forward and re-enables the collect buttons.
	/// </summary>
	public void winBonus (bool multi = false)
	{
		AudioSource.PlayClipAtPoint(winBonusSound,transform.position);
		bonusPanel.SetActive (false);
        collectBtn.interactable = true;
        collectDoubleBtn.interactable = true;



        if (multi)
        {
			// GetBonusReward is called again at claim time, so the payout follows its current
			// value rather than the number Update last displayed.
			PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money", 0) + TierManager.instance.GetBonusReward() * 2);
        }
        else
        {
			PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money", 0) + TierManager.instance.GetBonusReward());
        }
        // The next bonus is due six hours after the claim. A claim at 14:00 sets the deadline to
        // 20:00 on the same day.
        DateTime temp = DateTime.Now;
        temp = temp.AddHours(6);
        PlayerPrefs.SetString("bonustime", temp.ToBinary().ToString());
        // Reads back the value just written, so the DateTime.Now default is never used here.
        // newDate and the stored key stay in step.
        var binaries = Convert.ToInt64(PlayerPrefs.GetString("bonustime", DateTime.Now.ToBinary().ToString()));
        newDate = DateTime.FromBinary(binaries);

        // bonusImage is shown while waiting for the next bonus. Update hides it again when the
        // deadline passes.
        bonusImage.SetActive (true);
        BonusOpen = false;

        Dictionary<string, string> eventParameters = new Dictionary<string, string>();
        eventParameters.Add("currentFlightHours", PlayerPrefs.GetFloat("time", 0).ToString());
        eventParameters.Add("currentMoney", PlayerPrefs.GetInt("money", 0).ToString());
        eventParameters.Add("maxTierUnlocked", PlayerPrefs.GetInt("tier", 1).ToString());
        eventParameters.Add("currentActiveMissions", PlayerPrefs.GetInt("activeMissions", 1).ToString());
        eventParameters.Add("totalRealMoneySpent", PlayerPrefs.GetInt("moneySpent", 0).ToString());
        eventParameters.Add("sessionNum", PlayerPrefs.GetInt("session", 0).ToString());

        // Logged after the money update, so currentMoney includes the bonus just paid.
        AnalyticsManager.LogEvent("periodicBonusClaimed", eventParameters);
    }

	/// <summary>
	/// Closes at most one window per Escape press, in priority order: store, then objectives or
	/// routes through okbutton, then missions, then skins. Only when none of those flags is set
	/// does it leave for the main menu. A flag that is never cleared keeps Escape tied to that
	/// window.
	/// </summary>
	void EscapeFunc() { 
        if (StoreOpen)
        {
            storeScript.instance.OkButton();
        }
        else if (ObjOpen || routeOpen) {
            okbutton();
        } else if (MissionOpen) {
            missionScript.instance.ok();
        } else if (SkinOpen) {
            skinsCanvas.instance.done();
        }else
        {
            Application.LoadLevel("mainMenu");
        }
    }


   
	/// <summary>
	/// Runs every frame: refreshes the pin references, redraws the money label, handles the Ready
	/// request, runs the bonus countdown and checks for Escape.
	/// </summary>
	void Update () {

       
        // These Find calls run on every frame. If any of the named objects is missing,
        // GetComponent on the null result throws every frame.
        usa = GameObject.Find("ny").GetComponent<usaTouch>();
        france = GameObject.Find("paris").GetComponent<franceTouch>();
        japan = GameObject.Find("tokyo").GetComponent<japanTouch>();
        china = GameObject.Find("china").GetComponent<chinaTouch>();
        israel = GameObject.Find("israel").GetComponent<israelTouch>();
        dubai = GameObject.Find("dubai").GetComponent<dubaiTouch>();
        russia = GameObject.Find("russia").GetComponent<russiaTouch>();
        brazil = GameObject.Find("rio").GetComponent<brazilTouch>();


        // Amounts below one million are shown in full, for example 999999.
        if (PlayerPrefs.GetInt ("money", 0) < 1000000)
		{
			moneytxt.text = PlayerPrefs.GetInt ("money", 0).ToString ();
		}
		else
		{
			// From one million up, the amount is divided by 1,000,000 and formatted with no
			// decimals before the M suffix. 2,600,000 gives 2.6, which rounds to "3M", and
			// 1,499,999 shows as "1M".
			moneytxt.text = (PlayerPrefs.GetInt ("money", 0) / 1000000f).ToString ("n0") + "M";
		}
		// Consumes the one-shot Ready request: can is turned back on and the flag is cleared so
		// this runs only once.
		if (Ready)
		{
			can.SetActive (true);
			Ready = false;
		}
        // The bonus countdown runs only after the first tutorial route flight has set
        // firstflightpress. Before that, the bonus image stays hidden.
        if (PlayerPrefs.GetInt("firstflightpress", 0) >= 1)
        {
            currentDate = System.DateTime.Now;
            difference = newDate.Subtract(currentDate);
            // The panel opens when the deadline is reached and the player has not closed it in
            // this instance. BonusOpen tells EscapeFunc-independent code that the panel is
            // showing, and winBonus clears it.
            if (difference.TotalSeconds <= 0 && !exitBonus)
            {
                // Shows the current single reward. The doubled amount appears only when winBonus
                // runs with multi set.
                winBonusTxt.text = TierManager.instance.GetBonusReward().ToString();
                BonusOpen = true;
                bonusPanel.SetActive(true);
                bonusImage.SetActive(false);
            }

            // Uses the hour, minute and second components of the gap, not the totals. Five hours,
            // three minutes and seven seconds left shows as 05:03:07. Right after a claim the gap
            // is at most six hours, so a days component does not arise.
            dailyBonusTxt.text = (difference.Hours.ToString("00") + ":" + difference.Minutes.ToString("00") + ":" + difference.Seconds.ToString("00"));
        }
        else
        {
            // Keeps the bonus image hidden until firstflightpress reaches 1.
            bonusImage.SetActive(false);
        }
        // On Android the hardware back button is reported as KeyCode.Escape, so it also goes
        // through EscapeFunc.
        if (Input.GetKeyDown (KeyCode.Escape))
		{
            EscapeFunc();
        }

    }


}
