/*
 * Runs one flight level. Start loads the level's numbers from PlayerPrefs, picks the weather,
 * birds and engine failure, and caches the plane, camera and background components. Every frame,
 * Update moves passengers from happy to sick on timed penalties, starts the overspeed fire and
 * other events, and detects a stop on the runway or a crash. OnGUI shows the status panels, radio
 * buttons and counts, and starts TurnoffPanels coroutines that hide a panel once its condition
 * clears; the flags stallCo, foodCo, airportCo and noGearCo keep each of those alerts to one
 * coroutine at a time. A crash opens the continue canvas (payUp or NoThanks), and a landing or
 * NoThanks reaches FinishFunc, which awards stars and money and animates the results through
 * finishSeq.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class logicS : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so the most recently awakened logicS is the one reachable through this
	/// static field.
	/// </summary>
	public static logicS instance;
	public AudioSource source;

	/// <summary>
	/// Stall threshold: after takeoff, speed + speedAdd below this shows the stall alert, and
	/// reaching it is required for the radio buttons, the descent prompt and the birds.
	/// </summary>
	float minspeed;
	/// <summary>
	/// When speed + speedAdd reaches this, timerOverspeed starts counting toward an engine fire;
	/// ContinueFlying also restarts at 70% of it.
	/// </summary>
	public float maxspeed;
	/// <summary>
	/// Passenger count for the level; happyNum starts here and the star rating compares against it.
	/// </summary>
	int passnum;
	/// <summary>
	/// X position where the descent prompt may start; the gear penalty applies only before it and
	/// the low-flight penalty only before readytodec - 500.
	/// </summary>
	float readytodec;
	/// <summary>
	/// Between radioNstart and radioNend the matching mic button is shown; passing radioNend
	/// without pressing it costs sickAfterRadio happy passengers.
	/// </summary>
	float radio1start;
	float radio1end;
	float radio2start;
	public float radio2end;

	/// <summary>
	/// Happy passengers made sick for each missed radio call, limited to the number still happy.
	/// </summary>
	int sickAfterRadio;

	/// <summary>
	/// Star thresholds in FinishFunc: happyNum &gt;= great (but not all) gives 4 stars, &gt;= ok
	/// gives 3, below ok gives 2.
	/// </summary>
	int great;
	int ok;

	/// <summary>
	/// Shown on the result screen unless the plane crashed, and added to the saved total "time" on
	/// a landing.
	/// </summary>
	private float flightTime;
	/// <summary>
	/// Money per happy passenger, truncated to int; for example 40 happy × 2.5 gives 100.
	/// </summary>
	private float moneyMulti;
	/// <summary>
	/// X range where the food service runs and the food penalty can apply.
	/// </summary>
	float foodStart;
	float foodend;
	/// <summary>
	/// Passengers moved from happy to sick on each penalty tick, capped at happyNum so counts never
	/// go negative.
	/// </summary>
	public int sicknum;

	/// <summary>
	/// The flight can finish only with the plane stopped between these x positions (or crashed).
	/// </summary>
	float startrunway; 
	float endrunway;
	/// <summary>
	/// The plane's height must be at or below this for a stop to count as finished.
	/// </summary>
	float finalhight;
	/// <summary>
	/// Countdown timers in seconds of scaled time; each penalty fires when its timer reaches 0 and
	/// then resets it.
	/// </summary>
	float timerOverspeed; 
	float timerDive;
	public float timerTurb;
	float timerFood;
	public float timerGears;
	/// <summary>
	/// 1 means rain is active; any other value leaves the weather object untouched in Update.
	/// </summary>
	public float randomWeather;
	/// <summary>
	/// Roll angle forced onto the plane during overspeed or fuel loss; overButton resets it to 0.
	/// </summary>
	float angle;
	int passengers;

	public int happyNum;
	public int sickNum;
	public int deadNum;
	float randomSound;
	/// <summary>
	/// Index into texts, picking the result message shown by FinishFunc.
	/// </summary>
	int textToUse;
	/// <summary>
	/// Money earned this flight, built up in FinishFunc and added to the saved "money".
	/// </summary>
	int totalmoney;
	int whatObj;
	/// <summary>
	/// Price to keep flying after a crash, read from "continueprice".
	/// </summary>
	int ContinuePay;

	public GameObject plane;
	public GameObject smoke1;
	public GameObject smoke2;
	public GameObject fire1;
	public GameObject fire2;
	public GameObject rain;
	public GameObject weather;
	public GameObject birds;

	public plane planeScript;
	timeControll fastForwardScript;
	backgrounds backgroundScript;
	public objLogic objScript;
	
	public AudioClip sickSound1;
	public AudioClip sickSound2;
	public AudioClip sickSound3;
	public AudioClip sickSound4;
	public AudioClip gling;
	public AudioClip alarm;
	public AudioClip crowd1;
	public AudioClip crowd2;
	public AudioClip crowd3;
	public AudioClip radio1;
	public AudioClip radio2;
	public AudioClip click;
	public AudioClip gas;
	public AudioClip pullup;
	public AudioClip warning;

	public bool foodActive;
	public bool objcomplete;
	/// <summary>
	/// Each xxCo flag is set when OnGUI shows its alert and cleared by TurnoffPanels, so an alert
	/// starts one coroutine at a time.
	/// </summary>
	bool stallCo;
	bool foodCo;
	bool airportCo;
	bool noGearCo;
	/// <summary>
	/// Tracks whether the food alert is showing, so the chime plays once on entering the food
	/// window and once on leaving it.
	/// </summary>
	bool soundOn;
	/// <summary>
	/// Armed by setEngineFail; engineFail fires when the plane's x passes engineFailDistance.
	/// </summary>
	bool EngineFail; float engineFailDistance = 1000f;
	/// <summary>
	/// Armed in Start when the saved "birds" count reaches 5; makeBird runs once per flight.
	/// </summary>
	bool birdActive;
	
	public bool overspeedActive;
	public bool radio1Active;
	bool radio2Active;

	/// <summary>
	/// Seconds the plane must stay stopped in the finish state before results are shown;
	/// ContinueFlying resets it to 2.
	/// </summary>
	float FinishTimer = 2f;
	public bool isTutorial;

	/// <summary>
	/// Set to stop finishSeq early; finishSeq also sets it itself once all four counters have run.
	/// </summary>
	bool skipEndSeq;

	public bool instrumentFail;

	public GUISkin fireButton;
	public GUISkin alertSkinRed;
	public GUISkin alertSkinGreen;
	public GUISkin radioSkin;
	public GUISkin homeButton;
	public GUISkin retryButton;

	public GameObject foodon;
	public GameObject foodoff;
	public GameObject fireon;
	public GameObject fireoff;

	public GameObject firebutton;

	public GameObject micbutton1;
	public GameObject micbutton2;

	public Text happytxt;
	public Text sicktxt;
	public Text deadtxt;
	
	public GameObject finishcan;
	public GameObject flycan;
	
	public Text objmoneytxt; 
	public Text passmoneytxt;
	public Text totalmoneytxt;
	public Text objtxt;
	public Text passtxt;
	public Text clocktxt;
	

	public GameObject[] texts;
	public Text objectivetxt;
	public Text objectivecash;
	public GameObject objv;
	public GameObject retry;
	
	public GameObject pausecan;
	public Text pauseobjtxt;
	public Text pauseobjmoneytxt;

	public GameObject continueCan;
	public Text MymoneyTxt; 
	public Text ContinueMoneyTxt;
	public Button videoButton;	

    public GameObject greenPanel;
    public GameObject redPanel;
    public Text GreenstatusTxt;
    public Text RedstatusTxt;
	
	void Awake ()
	{
		// Assigned in Awake, before any Start runs, so scripts using logicS.instance in their own
		// Start see this object.
		instance = this;
		// Both tutorial scenes switch off birds, engine failure and weather through isTutorial or
		// matching name checks.
		if(Application.loadedLevelName == "tutorialLanding" || Application.loadedLevelName == "tutorialTakeoff"){
			isTutorial = true;
		}
	}

	void Start ()
	{
		// Removes the object named "music", if one is found, before this scene's sounds play.
		Destroy(GameObject.Find("music"), 0);
		
		source = GameObject.Find("source").GetComponent<AudioSource>();

		// Update's angle steps of 0.5 are per frame, so this cap also sets how fast those rolls
		// happen.
		Application.targetFrameRate = 30;

		// Every level parameter comes from PlayerPrefs; a missing key reads as 0.
		minspeed = PlayerPrefs.GetFloat("minspeed", 0);
		maxspeed = PlayerPrefs.GetFloat("maxspeed", 0);
		passnum = PlayerPrefs.GetInt("passnum", 0);
		readytodec = PlayerPrefs.GetFloat("readytodec", 0);
		radio1start = PlayerPrefs.GetFloat("radio1start", 0);
		radio1end = PlayerPrefs.GetFloat("radio1end", 0);
		radio2start = PlayerPrefs.GetFloat("radio2start", 0);
		radio2end = PlayerPrefs.GetFloat("radio2end", 0);
		sickAfterRadio = PlayerPrefs.GetInt("sickAfterRadio", 0);
		great = PlayerPrefs.GetInt("great", 0);
		ok = PlayerPrefs.GetInt("ok", 0);
		flightTime = PlayerPrefs.GetFloat("flightTime", 0);
		moneyMulti = PlayerPrefs.GetFloat("moneyMulti", 0);
		foodStart = PlayerPrefs.GetFloat("foodStart", 0f);
		foodend = PlayerPrefs.GetFloat("foodend", 0);
		sicknum = PlayerPrefs.GetInt("sicknum", 0);
		startrunway = PlayerPrefs.GetFloat("startrunway", 0);
		endrunway = PlayerPrefs.GetFloat("endrunway", 0);
		finalhight = PlayerPrefs.GetFloat("finalhight", 0);
		ContinuePay = PlayerPrefs.GetInt("continueprice", 0);


		// Under a million the price is shown as is; above, in millions with three decimals, for
		// example 2500000 becomes "2.500M".
		if(ContinuePay < 1000000){
			ContinueMoneyTxt.text = ContinuePay.ToString();
		}else{
			ContinueMoneyTxt.text = (ContinuePay / 1000000f).ToString("f3")+"M";
		}


		// The objective text is stored under "obj" plus the current objective number, for example
		// key "obj3" when "obj" is 3.
		objectivetxt.text = PlayerPrefs.GetString("obj" + PlayerPrefs.GetInt("obj", 1), string.Empty);
		objectivecash.text = PlayerPrefs.GetInt("objcash", 100).ToString();

		pauseobjtxt.text = PlayerPrefs.GetString("obj" + PlayerPrefs.GetInt("obj", 1), string.Empty);
		pauseobjmoneytxt.text = PlayerPrefs.GetInt("objcash", 100).ToString();
		
		// timerTurb and timerGears start longer than their later 3-second reset, which gives a
		// first grace period before those penalties.
		timerOverspeed = 15f;
		timerDive = 1f;
		
		timerTurb = 30f;
		
		timerFood = 1f;
		
		timerGears = 40f;

		passengers = passnum;
		
		// Components are found by object name, so the scene needs objects named Cube, Main Camera
		// and backgrounds.
		planeScript = GameObject.Find("Cube").GetComponent<plane>();

		objScript = GameObject.Find("Main Camera").GetComponent<objLogic>();
		
		fastForwardScript = GameObject.Find("Main Camera").GetComponent<timeControll>();

		backgroundScript = GameObject.Find("backgrounds").GetComponent<backgrounds>();

		happyNum = passnum;
		sickNum = 0;
		deadNum = 0;

		source.PlayOneShot(gling, 1f);

		whatObj = PlayerPrefs.GetInt("obj", 1);

		// Must come after planeScript is assigned, because weatherFunc sets planeScript.rainning.
		weatherFunc();

		// FinishFunc adds 1 to "birds" each flight and makeBird resets it, so birds appear after
		// at least five flights.
		if(PlayerPrefs.GetInt("birds", 0) >= 5){
			birdActive = true;
		}

		// Runs after radio2start is loaded, because it uses that value as the upper bound of the
		// failure distance.
		setEngineFail();
	}

	/// <summary>
	/// Polls each frame until the named alert's condition is gone, then hides its panel and clears
	/// its flag so OnGUI can raise the alert again; the two timed cases just wait. An unknown name
	/// does nothing.
	/// </summary>
	public IEnumerator TurnoffPanels(string what){

		switch(what){
		case "stall":
			// Stall clears once speed + speedAdd is back at or above minspeed.
			while(planeScript.speed + planeScript.speedAdd < minspeed){
				yield return null;
			}
			redPanel.SetActive(false);
			RedstatusTxt.text = string.Empty;
			stallCo = false;
		yield break;
		case "nogears":
			// Matches OnGUI's own test, so the no-gears alert is not raised again until the plane
			// is back before endrunway - 100.
			while(plane.transform.position.x < endrunway - 100f){
				yield return null;
			}
			redPanel.SetActive(false);
			RedstatusTxt.text = string.Empty;
			noGearCo = false;
		yield break;
		case "food":
			// Waits for Update to clear foodActive when the plane leaves the food window.
			while(foodActive){
				yield return null;
			}
			greenPanel.SetActive(false);
			GreenstatusTxt.text = string.Empty;
			foodCo = false;
		yield break;
		case "airport":
			while(plane.transform.position.x < startrunway){
				yield return null;
			}
			greenPanel.SetActive(false);
			GreenstatusTxt.text = string.Empty;
			airportCo = false;
		yield break;
		case "enginefail":
			// The engine-failure and try-again panels close after a fixed 4 and 3 seconds of
			// scaled time.
			yield return new WaitForSeconds(4f);
			redPanel.SetActive(false);
			RedstatusTxt.text = string.Empty;
			airportCo = false;
		yield break;
		case "tryagain":
			yield return new WaitForSeconds(3f);
			greenPanel.SetActive(false);
			GreenstatusTxt.text = string.Empty;
		yield break;
		}
	}

	/// <summary>
	/// After ten or more finished flights (counted in FinishFunc), Random.Range(0, 3) gives 0, 1 or
	/// 2, so there is a one-in-three chance to arm a failure at a random x between 1000 and
	/// radio2start.
	/// </summary>
	void setEngineFail(){
		if(PlayerPrefs.GetInt("enginefail", 0) >= 10){
			switch(Random.Range(0, 3)){
			case 0:
				EngineFail = true;
				engineFailDistance = Random.Range(1000, radio2start);
			break;
			}
		}
	}

	/// <summary>
	/// Spawns two bird flocks 150 and 200 units ahead of the plane at heights 3 and 4; outside
	/// tutorials and tier 1 it also resets the "birds" counter.
	/// </summary>
	void makeBird(){
		if(!isTutorial){
			if(PlayerPrefs.GetInt("tier", 1) > 1){
			Instantiate(birds, new Vector3(plane.transform.position.x + 150f, 3f, birds.transform.position.z), birds.transform.rotation);
			Instantiate(birds, new Vector3(plane.transform.position.x + 200f, 4f, birds.transform.position.z), birds.transform.rotation);
			
			PlayerPrefs.SetInt("birds", 0);
			}
		}
	}

	/// <summary>
	/// Drops fast-forward, resets the failure counter, and sets both speed and max speed to half of
	/// ("speed" - 500); for example a saved speed of 1500 gives 500. The throttle is set to full
	/// and the alert closes itself after 4 seconds.
	/// </summary>
	public void engineFail(){
		if(!isTutorial){
			if(PlayerPrefs.GetInt("tier", 1) > 1){
			fastForwardScript.NormalSpeed();
			PlayerPrefs.SetInt("enginefail", 0);
			
			planeScript.maxspeed = (PlayerPrefs.GetFloat("speed", 0) - 500) / 2f;
			
			planeScript.throttle.value = 1f;
			planeScript.speed = (PlayerPrefs.GetFloat("speed", 0) - 500) / 2f;
			source.PlayOneShot(planeScript.boom, 1f);
			source.PlayOneShot(planeScript.screams, 1f);
			source.PlayOneShot(warning, 1f);
			fire1.SetActive(true);
			EngineFail = false;
			redPanel.SetActive(true);
			RedstatusTxt.text = "Engine Failure!";
			StartCoroutine(TurnoffPanels("enginefail"));
			}
		}
	}

	/// <summary>
	/// Sets off both fires with a boom, then each frame lowers the plane's z euler angle by 10
	/// degrees per second while the loop test holds and the plane has not crashed.
	/// </summary>
	public IEnumerator StartDrop(){
		source.PlayOneShot(planeScript.boom, 1f);
		fire1.SetActive(true);
		fire2.SetActive(true);
			
		while(plane.transform.eulerAngles.z > -40f && !planeScript.crush){
			plane.transform.eulerAngles = new Vector3(plane.transform.eulerAngles.x, plane.transform.eulerAngles.y, plane.transform.eulerAngles.z - 10f * Time.deltaTime);
			yield return null;
		}
	}

	/// <summary>
	/// Unity can call OnGUI several times per frame, so the alerts here are guarded by xxCo flags
	/// and the paused check. After Finish only the passenger counts are refreshed.
	/// </summary>
	void OnGUI ()
	{					
		GUI.skin = alertSkinRed;
		happytxt.text = happyNum.ToString();
		sicktxt.text = sickNum.ToString();
		deadtxt.text = deadNum.ToString();
		if(!planeScript.Finish){
		// Stall after takeoff: enables the ATC audio and raises the red panel until speed
		// recovers.
		if(planeScript.takeoff && (planeScript.speed + planeScript.speedAdd) < minspeed && !planeScript.Finish && !planeScript.crush){
			if(!planeScript.paused && !stallCo){
				GameObject.Find("ATC").GetComponent<AudioSource>().enabled = true;
				RedstatusTxt.text = "熄火";
				redPanel.SetActive(true);
				stallCo = true;
				StartCoroutine(TurnoffPanels("stall"));
			}
		}else {
			// The ATC audio is turned off when not stalling, unless overspeed is active.
			if(!overspeedActive){
				GameObject.Find("ATC").GetComponent<AudioSource>().enabled = false;
			}
		}
		
		if(!planeScript.paused){
			// The no-fuel panel has no coroutine; it stays up until ContinueFlying clears the
			// panels.
			if(planeScript.noFuel){
				RedstatusTxt.text = "没有燃料了！要坠机啦.....";
				redPanel.SetActive(true);
			}
			
			
			// Shown only before endrunway - 100 and not during overspeed, since the fire alert
			// uses the same red panel.
			if(!overspeedActive && planeScript.noGears){
				if(plane.transform.position.x < endrunway - 100f && !noGearCo){
					RedstatusTxt.text = "无法打开机轮，请缓慢迫降！";
					redPanel.SetActive(true);
					noGearCo = true;
					StartCoroutine(TurnoffPanels("nogears"));
				}
			}
		}
		
		if(!planeScript.crush){
			// Green food alert with the chime; the panel closes through TurnoffPanels when Update
			// clears foodActive.
			if(foodActive){
				GUI.skin = alertSkinGreen;
				if(!soundOn){
					source.PlayOneShot(gling, 1f);
					soundOn = true;
				}
				if(!planeScript.paused && !foodCo){
					GreenstatusTxt.text = "正在给乘客供应食物，请稳定飞行。";
					greenPanel.SetActive(true);
					foodCo = true;
					StartCoroutine(TurnoffPanels("food"));
				}
			}else if(soundOn){
				source.PlayOneShot(gling, 1f);
				soundOn = false;
			}
		}
		
		
		// Between readytodec and startrunway, above minspeed and not on fire, an ATC message and
		// green panel prompt the descent once per airportCo cycle.
		if(plane.transform.position.x > readytodec && !overspeedActive && (planeScript.speed + planeScript.speedAdd) > minspeed){
			if(plane.transform.position.x < startrunway){
				GUI.skin = alertSkinGreen;
				if(!planeScript.paused && !airportCo){
					ATCController.instance.messege =  "空中交通管制提醒： <color=green>航班 "+ATCController.instance.flightNum+"</color>.\n你可以开始降落了.\n降低你的飞机到最终高度";
					ATCController.instance.ShowMessege();
					GreenstatusTxt.text = "机场接近，请开始下降";
					greenPanel.SetActive(true);
					airportCo = true;
					StartCoroutine(TurnoffPanels("airport"));
				}
			}
		}
		
		
		if(!planeScript.crush){
			// While on fire, the red panel, fire icon and fire button are re-shown on every
			// unpaused GUI call until overButton clears overspeedActive.
			if(overspeedActive){
				GUI.skin = alertSkinRed;
				if(!planeScript.paused){
					RedstatusTxt.text = "发动机过热起火了，快把火扑灭.";
					redPanel.SetActive(true);
					fireoff.SetActive(false);
					fireon.SetActive(true);
					firebutton.SetActive(true);
					
					
				}
				GUI.skin = fireButton;
			}else {
				fireoff.SetActive(true);
				fireon.SetActive(false);
				firebutton.SetActive(false);
			}
		}
		
		
		
		
		// The mic button shows inside the radio window only while flying normally. Passing
		// radio1end unpressed plays a crowd sound and applies the penalty once; for example 3
		// happy with sickAfterRadio 5 makes every passenger sick and none happy.
		if(plane.transform.position.x > radio1start && plane.transform.position.x < radio1end && !planeScript.crush && !overspeedActive && (planeScript.speed + planeScript.speedAdd) >= minspeed){
			if(!radio1Active){
				GUI.skin = radioSkin;
				micbutton1.SetActive(true);
				}
		} else if(plane.transform.position.x > radio1end ){
			micbutton1.SetActive(false);
			if(!radio1Active){
				source.PlayOneShot(crowd3, 1f);
				// Pressing the mic also sets radio1Active, which skips this penalty.
				radio1Active = true;
				if(happyNum - sickAfterRadio >= 0){
				happyNum -= sickAfterRadio;
				sickNum += sickAfterRadio;
				} else {
					sickNum = passnum;
					happyNum = 0;
				}
			}
		}
		
		// Same window and one-time penalty as the first radio call, using the second window and
		// radio2Active.
		if(plane.transform.position.x > radio2start && plane.transform.position.x < radio2end && !planeScript.crush && !overspeedActive && (planeScript.speed + planeScript.speedAdd) >= minspeed){
			if(!radio2Active){
				GUI.skin = radioSkin;
				micbutton2.SetActive(true);
				}
		} else if(plane.transform.position.x > radio2end){
			micbutton2.SetActive(false);
			
			if(!radio2Active){
				source.PlayOneShot(crowd3, 1f);
				radio2Active = true;
				if(happyNum - sickAfterRadio >= 0){
				happyNum -= sickAfterRadio;
				sickNum += sickAfterRadio;
				} else {
					sickNum = passnum;
					happyNum = 0;
				}
			}
		}
		}
	}

	/// <summary>
	/// Revives the flight after a crash: all passengers happy again, fire cleared by overButton,
	/// speed at 70% of maxspeed with throttle 0.7, and engine audio back on.
	/// </summary>
	public void ContinueFlying()
	{
		planeScript.maxspeed = PlayerPrefs.GetFloat("speed", 0) - 500;
		happyNum = passnum;
		sickNum = 0;
		deadNum = 0;
		overButton();
		plane.GetComponent<ConstantForce>().enabled = true;
		planeScript.speed = maxspeed * 0.7f;
		planeScript.speedAdd = 0;
		planeScript.throttle.gameObject.SetActive(true);
		planeScript.throttle.value = 0.7f;
		plane.GetComponent<AudioSource>().enabled = true;
		plane.GetComponent<AudioSource>().pitch = 1.6f;
		plane.GetComponent<AudioSource>().dopplerLevel = 0;
		planeScript.noControl = false;
		planeScript.NoUpdate = false;
		planeScript.crush = false;
		planeScript.Finish = false;
		
		planeScript.noFuel = false;
		
		// After a crash past readytodec, the plane goes back 300 units before readytodec at height
		// 60 and the second background layers are raised; otherwise it keeps its x and goes to
		// height 60.
		if(plane.transform.position.x >= readytodec){
			backgroundScript.background2.transform.position = new Vector3(backgroundScript.background2.transform.position.x, 4f, backgroundScript.background2.transform.position.z);
			backgroundScript.forground2.transform.position = new Vector3(backgroundScript.forground2.transform.position.x, 4f, backgroundScript.forground2.transform.position.z);
			backgroundScript.background2active = true;
			backgroundScript.forground2active = true;
			
			plane.transform.position = new Vector3(readytodec - 300f, 60, plane.transform.position.z);
		}else{
			plane.transform.position = new Vector3(plane.transform.position.x, 60, plane.transform.position.z);
		}
		GreenstatusTxt.text = string.Empty;
		RedstatusTxt.text = string.Empty;
		redPanel.SetActive(false);
		greenPanel.SetActive(false);
		
		// The control flags are set again after keepFlying, so their final values are these
		// whatever that call changes.
		planeScript.keepFlying();
		planeScript.noControl = false;
		planeScript.NoUpdate = false;
		planeScript.noFuel = false;
		planeScript.crush = false;
		planeScript.Finish = false;
		// The next stop has to hold for 2 seconds again before results appear.
		FinishTimer = 2f;
	}

	public void watchVideo()
	{
		GameObject.Find("_VM").GetComponent<RewardVideoManager>().ShowVideo();
	}
	
	public void payUp()
	{
		// With too little money nothing happens; otherwise the price is deducted before the flight
		// resumes.
		if(PlayerPrefs.GetInt("money", 0) >= ContinuePay)
		{	
			source.PlayOneShot(click, 1f);
			PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money", 0) - ContinuePay);
			continueCan.SetActive(false);
			ContinueFlying();
			
			Dictionary<string,string> contdetails = new Dictionary<string, string>
			{
				{"continueMethod", "Pay"}
			};
			AnalyticsManager.LogEvent("flightContinue", contdetails);
		}
	}
	
	public void NoThanks()
	{
		source.PlayOneShot(click, 1f);
		continueCan.SetActive(false);
		// Declining sends the crash straight to the result screen.
		FinishFunc();
	}

	public void pausebutton(){
		// A timeScale of 0 makes Time.deltaTime 0, so every countdown in Update freezes; paused
		// also stops OnGUI from raising alerts.
		Time.timeScale = 0f;
		planeScript.paused = true;

		
		flycan.SetActive(false);
		pausecan.SetActive(true);
	}

	public void resumebutton(){
		Time.timeScale = 1f;
		planeScript.paused = false;
		
		flycan.SetActive(true);
		pausecan.SetActive(false);
		source.PlayOneShot(click, 1f);
		// Resuming also returns fast-forward to normal speed.
		fastForwardScript.NormalSpeed();
	}
	public void okbutton(){
		// Posts the saved total flight time, cast to long, as the leaderboard score.
		GameObject.Find("_LEADER").GetComponent<LeaderboardManager>().OnPostScore((long)PlayerPrefs.GetFloat("time", 0));
		
		// The interstitial ad is skipped only when "noads" is exactly 1.
		if(PlayerPrefs.GetInt("noads", 0) != 1){
			GameObject.Find("_VM").GetComponent<RewardVideoManager>().ShowIntersAD();
		}
		
		Dictionary<string,string> postdetails = new Dictionary<string, string>
		{
			{"currentFlightHours", PlayerPrefs.GetFloat("time", 0).ToString()},
			{"currentMoney", PlayerPrefs.GetInt("money", 0).ToString()},
			{"maxTierUnlocked", PlayerPrefs.GetInt("tier", 1).ToString()},
			{"currentActiveMissions", PlayerPrefs.GetInt("activeMissions", 1).ToString()},
			{"totalRealMoneySpent", PlayerPrefs.GetInt("moneySpent", 0).ToString()},
			{"sessionNum", PlayerPrefs.GetInt("session", 0).ToString()},
			{"adServed", "AdMob"},
			{"adNetwork", "Google"},
			{"buttonLocation", "Gameplay"}
		};
		
		AnalyticsManager.LogEvent("AdButton", postdetails);
		
		Time.timeScale = 1f;
		source.PlayOneShot(click, 1f);
		
		string whatlevel = PlayerPrefs.GetString("whatlevel", string.Empty);
        // Either direction of a route counts; the flag makes its tutorial event log only the first
        // time that route is finished.
        if ((whatlevel == "china - japan" || whatlevel == "japan - china") && PlayerPrefs.GetInt("finishChinaJapan", 0) != 1)
        {
            PlayerPrefs.SetInt("finishChinaJapan", 1);

            Dictionary<string,string> tutorialEventDetails = new Dictionary<string, string>
			{
				{"tutorialStep", "33"}
			};
			
			AnalyticsManager.LogEvent("tutorial", tutorialEventDetails);
        }
        else if ((whatlevel == "israel - dubai" || whatlevel == "dubai - israel") && PlayerPrefs.GetInt("finishIsraelDubai", 0) != 1)
        {
            PlayerPrefs.SetInt("finishIsraelDubai", 1);

            Dictionary<string,string> tutorialEventDetails = new Dictionary<string, string>
			{
				{"tutorialStep", "42"}
			};
			
			AnalyticsManager.LogEvent("tutorial", tutorialEventDetails);
        }
		Application.LoadLevel("map");
	}

	public void retrybutton(){

		Dictionary<string,string> retryEventDetails = new Dictionary<string, string>
		{
			{"currentFlightHours", PlayerPrefs.GetFloat("time", 0).ToString()},
			{"currentMoney", PlayerPrefs.GetInt("money", 0).ToString()},
			{"maxTierUnlocked", PlayerPrefs.GetInt("tier", 1).ToString()},
			{"currentActiveMissions", PlayerPrefs.GetInt("activeMissions", 1).ToString()},
			{"totalRealMoneySpent", PlayerPrefs.GetInt("moneySpent", 0).ToString()},
			{"sessionNum", PlayerPrefs.GetInt("session", 0).ToString()},
			{"missionName", PlayerPrefs.GetString("whatlevel", string.Empty)}
		};
		
		AnalyticsManager.LogEvent("retry", retryEventDetails);
		
		Time.timeScale = 1f;
		source.PlayOneShot(click, 1f);
		// Reloads the scene named by "whatlevel".
		Application.LoadLevel(PlayerPrefs.GetString("whatlevel", string.Empty));
	}

	/// <summary>
	/// Puts out the fire: timerOverspeed goes back to 15, so another fire needs 15 more seconds at
	/// max speed; it also turns off this object's alarm audio and clears the red panel.
	/// </summary>
	public void overButton(){
		source.PlayOneShot(gas, 1f);
		overspeedActive = false;
		angle = 0f;
		timerOverspeed = 15f;
		smoke1.SetActive(true);
		smoke2.SetActive(true);
		fire1.SetActive(false);
		fire2.SetActive(false);
		GetComponent<AudioSource>().enabled = false;
        RedstatusTxt.text = string.Empty;
        redPanel.SetActive(false);
	}
	
	/// <summary>
	/// Sets radio1Active first, so OnGUI hides the button and skips the missed-call penalty.
	/// </summary>
	public void mic1button(){
		radio1Active = true;
		micbutton1.SetActive(false);
		source.PlayOneShot(gling, 1f);
		source.PlayOneShot(radio1, 1f);
	}
	
	public void mic2button(){
		radio2Active = true;
		micbutton2.SetActive(false);
		source.PlayOneShot(gling, 1f);
		source.PlayOneShot(radio2, 1f);
	}

	void weatherFunc(){
		// The integer Random.Range(1, 5) gives 1 to 4, so rain has a one-in-four chance outside
		// tutorials and tier 1.
		randomWeather = Random.Range(1, 5);
		if(Application.loadedLevelName != "tutorialTakeoff" && Application.loadedLevelName != "tutorialLanding" && PlayerPrefs.GetInt("tier", 1) > 1){
		if(randomWeather == 1f){
		// weather now points at the rain object, which Update shows below y 40 and hides above.
		weather = rain;
		planeScript.rainning = true;
		} else {
			Destroy(weather, 0);
		}
	} else {
		// Forcing 2 means Update never toggles weather in tutorials or tier 1.
		randomWeather = 2f;
	}
	}
	
	/// <summary>
	/// Counts the four result values up from 0 one after another, each over about one second of
	/// scaled time; setting skipEndSeq ends it after the current frame.
	/// </summary>
	IEnumerator finishSeq(float flightTimeTxt, int passMoneyTxt, int objectiveTxt, int TotalTxt){
		
		for(float t = 0f; t < 1f; t += Time.deltaTime){
			// The value is cut to an int before formatting, so it always ends in .0, for example
			// 12.0.
			clocktxt.text = ((int)Mathf.Lerp(0, flightTimeTxt, t)).ToString("f1");
			yield return null;
			if(skipEndSeq){
				yield break;
			}
		}
		
		for(float t = 0f; t < 1f; t += Time.deltaTime){
			passmoneytxt.text = ((int)Mathf.Lerp(0, passMoneyTxt, t)).ToString ();
			yield return null;
			if(skipEndSeq){
				yield break;
			}
		}
		
		for(float t = 0f; t < 1f; t += Time.deltaTime){
			objmoneytxt.text = ((int)Mathf.Lerp(0, objectiveTxt, t)).ToString ();
			yield return null;
			if(skipEndSeq){
				yield break;
			}
		}
		
		for(float t = 0f; t < 1f; t += Time.deltaTime){
			totalmoneytxt.text = ((int)Mathf.Lerp(0, TotalTxt, t)).ToString ();
			yield return null;
			if(skipEndSeq){
				yield break;
			}
		}
		
		skipEndSeq = true;
		yield break;
	}
	
	public void FinishFunc(){
		Dictionary<string,string> detailsFlightCompleted = new Dictionary<string, string>
		{
			{"route", PlayerPrefs.GetString("whatlevel", string.Empty)}
		};
		
		// objfunc decides whether the current objective was met; on success its cash is paid and
		// the objective number and its reward both advance.
		objtxt.text = PlayerPrefs.GetString("obj" + PlayerPrefs.GetInt("obj", 1), string.Empty);
		objcomplete = objScript.objfunc();
		int objectiveTxt;
		if(objcomplete){
			objectiveTxt = PlayerPrefs.GetInt("objcash", 100); 
			totalmoney += PlayerPrefs.GetInt("objcash", 100);
			PlayerPrefs.SetInt("obj", PlayerPrefs.GetInt("obj", 1) + 1);
			// Each completed objective raises the next reward by 50, for example 100 then 150.
			PlayerPrefs.SetInt("objcash", PlayerPrefs.GetInt("objcash", 100) + 50);
		}else{
			objectiveTxt = 0;
		}
		// Pay is (int)(happyNum × moneyMulti) plus "minmoney"; for example 40 × 2.5 + 50 = 150, or
		// 250 with a 100 objective. passMoneyTxt below leaves out minmoney.
		totalmoney += (int)(happyNum * moneyMulti) + PlayerPrefs.GetInt("minmoney", 0);
		flycan.SetActive(false);
		finishcan.SetActive(true);
		 
		int passMoneyTxt = (int)(happyNum * moneyMulti);
		
		
		passtxt.text = happyNum.ToString() + "/" + passnum.ToString();
		int TotalTxt = totalmoney;
		PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money", 0) + totalmoney);
		
		
		float flightTimeTxt;
		// A crash shows 0 flight time.
		if(!planeScript.crush){
		flightTimeTxt = flightTime;
		} else {
		flightTimeTxt = 0;
		}

		// Tutorials show text 0 and save no stars; a crash gives 1 star, all passengers happy 5,
		// at least great 4, at least ok 3, and fewer 2. A saved star count under "nameForStars" +
		// "stars" only ever goes up.
		if(isTutorial){
			textToUse = 0;
		}else if(planeScript.crush){
			textToUse = 4;
			detailsFlightCompleted.Add("stars", "1");
			if(PlayerPrefs.GetInt(PlayerPrefs.GetString("nameForStars", string.Empty) + "stars", 0) < 1){
			PlayerPrefs.SetInt(PlayerPrefs.GetString("nameForStars", string.Empty) + "stars", 1);
			}
		}else if(happyNum == passnum){
			textToUse = 0;
			detailsFlightCompleted.Add("stars", "5");
			if(PlayerPrefs.GetInt(PlayerPrefs.GetString("nameForStars", string.Empty) + "stars", 0) < 5){
			PlayerPrefs.SetInt(PlayerPrefs.GetString("nameForStars", string.Empty) + "stars", 5);
			}
		} else if(happyNum < passnum && happyNum >= great){
			textToUse = 1;
			detailsFlightCompleted.Add("stars", "4");
			if(PlayerPrefs.GetInt(PlayerPrefs.GetString("nameForStars", string.Empty) + "stars", 0) < 4){
			PlayerPrefs.SetInt(PlayerPrefs.GetString("nameForStars", string.Empty) + "stars", 4);
			}
		} else if(happyNum < great && happyNum >= ok){
			textToUse = 2;
			detailsFlightCompleted.Add("stars", "3");
			if(PlayerPrefs.GetInt(PlayerPrefs.GetString("nameForStars", string.Empty) + "stars", 0) < 3){
			PlayerPrefs.SetInt(PlayerPrefs.GetString("nameForStars", string.Empty) + "stars", 3);
			}
		} else if(happyNum < ok && happyNum >= 0){
			textToUse = 3;
			detailsFlightCompleted.Add("stars", "2");
			if(PlayerPrefs.GetInt(PlayerPrefs.GetString("nameForStars", string.Empty) + "stars", 0) < 2){
			PlayerPrefs.SetInt(PlayerPrefs.GetString("nameForStars", string.Empty) + "stars", 2);
			}
		}

		texts[textToUse].SetActive(true);
		
		StartCoroutine(finishSeq(flightTimeTxt, passMoneyTxt, objectiveTxt, TotalTxt));
		
		// These counters drive the later checks for engine failure (10) and birds (5).
		PlayerPrefs.SetInt("noGears", PlayerPrefs.GetInt("noGears", 0) + 1);
		PlayerPrefs.SetInt("enginefail", PlayerPrefs.GetInt("enginefail", 0) + 1);
		PlayerPrefs.SetInt("birds", PlayerPrefs.GetInt("birds", 0) + 1);
		
		detailsFlightCompleted.Add("totalEarned", totalmoney.ToString());
		detailsFlightCompleted.Add("happyPassengers", happyNum.ToString());
		detailsFlightCompleted.Add("flightTime", flightTime.ToString());
		
		AnalyticsManager.LogEvent("flightCompleted", detailsFlightCompleted);
	}
	
	void Update ()
	{
		// Once finished, Update only refreshes the money text, using the same million format as
		// the continue price.
		if (planeScript.Finish)
		{
						if (PlayerPrefs.GetInt ("money", 0) < 1000000) {
								MymoneyTxt.text = PlayerPrefs.GetInt ("money", 0).ToString ();
						} else {
								MymoneyTxt.text = (PlayerPrefs.GetInt ("money", 0) / 1000000f).ToString ("f3") + "M";
						}
				return;
		}
		
		
		// The flight ends when the plane has stopped at or below finalhight, either on the runway
		// or after a crash.
		if (planeScript.speed + planeScript.speedAdd == 0 && planeScript.height <= finalhight && ((plane.transform.position.x > startrunway && plane.transform.position.x < endrunway) || planeScript.crush))
		{
			
			planeScript.throttle.gameObject.SetActive(false);
			planeScript.noControl = true;
			
			// After the 2-second wait Finish is set, and the early return above keeps this block
			// from running again.
			if (FinishTimer <= 0f) {
				GetComponent<AudioSource> ().enabled = false;
				planeScript.Finish = true;
				if (planeScript.crush) {
					happyNum = 0;
					sickNum = 0;
					deadNum = passnum;
					retry.SetActive (true);
					// Crashes in tutorials go straight to results; elsewhere the continue offer is
					// shown first.
					if (Application.loadedLevelName == "tutorial" || Application.loadedLevelName == "tutorialTakeoff" || Application.loadedLevelName == "tutorialLanding") {
						FinishFunc ();
					} else {
						continueCan.SetActive (true);
						Dictionary<string,string> continueShownEvent = new Dictionary<string, string>
			{
				{"currentFlightHours", PlayerPrefs.GetFloat("time", 0).ToString()},
				{"currentMoney", PlayerPrefs.GetInt("money", 0).ToString()},
				{"maxTierUnlocked", PlayerPrefs.GetInt("tier", 1).ToString()},
				{"currentActiveMissions", PlayerPrefs.GetInt("activeMissions", 1).ToString()},
				{"totalRealMoneySpent", PlayerPrefs.GetInt("moneySpent", 0).ToString()},
				{"sessionNum", PlayerPrefs.GetInt("session", 0).ToString()}
			};
						AnalyticsManager.LogEvent("continuePopup", continueShownEvent);
					}

					
					
					Dictionary<string,string> flightFailEvent = new Dictionary<string, string>
			{
				{"route", PlayerPrefs.GetString("whatlevel", string.Empty)},
				{"totalEarned", PlayerPrefs.GetInt("minmoney", 0).ToString()},
				{"happyPassengers", "0"},
				{"flightTime", "0"},
				{"failReason", "crash"}
			};
					AnalyticsManager.LogEvent("flightFailed", flightFailEvent);
				} else {
					// Only a landing adds this flight's time to the saved total.
					PlayerPrefs.SetFloat ("time", PlayerPrefs.GetFloat ("time", 0) + PlayerPrefs.GetFloat ("flightTime", 0)); 

					source.PlayOneShot (crowd1, 1f);
					source.PlayOneShot (crowd2, 1f);
					
					FinishFunc ();
				}
			} else {
				FinishTimer -= Time.deltaTime;
			}
		}
		else
		{
			// Birds are spawned once, the first time speed exceeds minspeed.
			if(birdActive && planeScript.speed > minspeed){
				birdActive = false;
				makeBird();
			}

			if(EngineFail){
				if(plane.transform.position.x > engineFailDistance){
					engineFail();
				}
			}
			
			// Marks a crash when the plane is near the ground with a negative z rotation inside
			// either x range.
			if(plane.transform.position.y < 0.55f && (plane.transform.rotation.z < -0.01f && (plane.transform.position.x > startrunway && plane.transform.position.x < endrunway)) || plane.transform.position.y < 0.5f && plane.transform.rotation.z < -0.01f && plane.transform.position.x > -6.53777f && plane.transform.position.x < 520f){
					planeScript.crush = true;
			}

			// During overspeed the roll angle steps down 0.5 degrees per frame until it passes
			// -10; without fuel it goes past -30.
			if (overspeedActive && !planeScript.crush) {
				if(angle > -10f){
				angle -= 0.5f;
				}
				plane.transform.rotation = Quaternion.Euler(0,0,angle);
			}
			
			if(planeScript.noFuel){
				if(angle > -30f){
					angle -= 0.5f;
				}
				plane.transform.rotation = Quaternion.Euler(0,0,angle);
			}
			
			
			
			// Rain is shown only while the plane is at or below height 40.
			if(plane.transform.position.y > 40f){
				if(randomWeather == 1f){
					weather.SetActive(false);
				}
			} else {
				if(randomWeather == 1f){
					weather.SetActive(true);
				}
			}
			
			// timerOverspeed only counts down while at or above maxspeed and is not reset on
			// slowing, so time spent over the limit adds up; for example 10 seconds, a slowdown,
			// then 5 more starts the fire.
			if (planeScript.speed + planeScript.speedAdd >= maxspeed) {
				if (timerOverspeed <= 0f && !overspeedActive) {
					GetComponent<AudioSource>().enabled = true;
					overspeedActive = true;
					smoke1.SetActive(false);
					smoke2.SetActive(false);
					fire1.SetActive(true);
					fire2.SetActive(true);
				}else {
					timerOverspeed -= Time.deltaTime;
				}
			}
			
			// Every comfort penalty below (food, low flight, dive, gears) stops once no passenger
			// is happy. Each tick moves sicknum passengers from happy to sick, or the rest of them.
			if (happyNum > 0)
			{
				// Inside the food window, timerFood only runs while the plane is banked
				// (quaternion z beyond ±0.1, about ±11.5 degrees) or below height 40; once it
				// reaches 0, the next frame in the window applies the penalty and resets it to 1.
				if (plane.transform.position.x > foodStart && plane.transform.position.x < foodend && !overspeedActive){
					foodActive = true;
					foodon.SetActive(true);
					foodoff.SetActive(false);
					if (timerFood <= 0f){
						sickNum += Mathf.Min(sicknum, happyNum);
						happyNum -= Mathf.Min(sicknum, happyNum);
						timerFood = 1f;
						// The integer Random.Range(1, 5) gives 1 to 4, and each value plays one of
						// the four sick sounds.
						randomSound = Random.Range(1, 5);
						if(randomSound == 1f){
							source.PlayOneShot(sickSound1, 1f);
						}
						if(randomSound == 2f){
							source.PlayOneShot(sickSound2, 1f);
						}
						if(randomSound == 3f){
							source.PlayOneShot(sickSound3, 1f);
						}
						if(randomSound == 4f){
							source.PlayOneShot(sickSound4, 1f);
						}
						if(!SickExplenationManager.instance.FoodBoxOpen){
						SickExplenationManager.instance.StartBox("乘客吃的很稳定!");
						SickExplenationManager.instance.FoodBoxOpen = true;
						}
					}
					else if(plane.transform.rotation.z > 0.1f || plane.transform.rotation.z < -0.1f || plane.transform.position.y < 40f)
					{
						timerFood -= Time.deltaTime;
					}
			}else{
				// Leaving the food window clears the food state and closes its explanation box.
				foodActive = false;
				foodon.SetActive(false);
				foodoff.SetActive(true);
				if(SickExplenationManager.instance.FoodBoxOpen){
				SickExplenationManager.instance.StopBox();
				SickExplenationManager.instance.FoodBoxOpen = false;  
				}
			}
			
			// Flying below 40 after takeoff and before readytodec - 500 runs timerTurb: the first
			// penalty after 30 seconds, then one every 3 seconds.
			if(plane.transform.position.y < 40f ){
				if (plane.transform.position.x < readytodec - 500f && planeScript.takeoff){
					if (timerTurb <= 0f){
						sickNum += Mathf.Min(sicknum, happyNum);
						happyNum -= Mathf.Min(sicknum, happyNum);
						timerTurb = 3f;
						randomSound = Random.Range(1, 5);
						if(randomSound == 1f){
							source.PlayOneShot(sickSound1, 1f);
						}
						if(randomSound == 2f){
							source.PlayOneShot(sickSound2, 1f);
						}
						if(randomSound == 3f){
							source.PlayOneShot(sickSound3, 1f);
						}
						if(randomSound == 4f){
							source.PlayOneShot(sickSound4, 1f);
						}
						if(!SickExplenationManager.instance.LowBoxOpen && !SickExplenationManager.instance.GearsBoxOpen){
						SickExplenationManager.instance.StartBox("你飞的太低了!");
						SickExplenationManager.instance.LowBoxOpen = true;
						}
					}else{
						timerTurb -= Time.deltaTime;
					}
				}else{
				// The low-flight box closes only while still below height 40 but outside that x
				// range or before takeoff.
				if(SickExplenationManager.instance.LowBoxOpen){
				SickExplenationManager.instance.StopBox();
				SickExplenationManager.instance.LowBoxOpen = false;
				}
			}
			}
			
			// The dive penalty repeats every second while the nose is up between 15 and 90
			// degrees, the nose is down (quaternion z below -0.1), or yspeed is below -8. Nose
			// down plays the pull-up call and a steep climb the warning.
			if (timerDive <= 0f) {
				sickNum += Mathf.Min(sicknum, happyNum);
				happyNum -= Mathf.Min(sicknum, happyNum);
				timerDive = 1f;
				randomSound = Random.Range(1, 5);
				if(randomSound == 1f){
					source.PlayOneShot(sickSound1, 1f);
				}
				if(randomSound == 2f){
					source.PlayOneShot(sickSound2, 1f);
				}
				if(randomSound == 3f){
					source.PlayOneShot(sickSound3, 1f);
				}
				if(randomSound == 4f){
					source.PlayOneShot(sickSound4, 1f);
				}
				if(plane.transform.rotation.z < -0.1f){
					source.PlayOneShot(pullup, 1f);
				}else if(plane.transform.eulerAngles.z > 15f && plane.transform.eulerAngles.z < 90f){
					source.PlayOneShot(warning, 1f);
				}
				if(!SickExplenationManager.instance.DiveBoxOpen && !planeScript.StartTurb1){
					// The box text depends on the sign of vertical velocity: one message when
					// climbing or level, another when descending.
					if(planeScript.myRigidbody.velocity.y >= 0f){
						SickExplenationManager.instance.StartBox("你爬升太快了");	
						SickExplenationManager.instance.DiveBoxOpen = true;
					}else{
						SickExplenationManager.instance.StartBox("你下降速度太快了");
						SickExplenationManager.instance.DiveBoxOpen = true;
					}
				}
			}else if((plane.transform.eulerAngles.z > 15f && plane.transform.eulerAngles.z < 90f) || plane.transform.rotation.z < -0.1f || planeScript.yspeed < -8f){
				timerDive -= Time.deltaTime;
			}else{
				if(SickExplenationManager.instance.DiveBoxOpen){
				SickExplenationManager.instance.StopBox();
				SickExplenationManager.instance.DiveBoxOpen = false;
				}
			}
			
			
			// timerGears runs only after takeoff with gears down: the first penalty after 40
			// seconds, then every 3. Past readytodec the timer stays at 0 and no penalty is
			// applied.
			if (timerGears <= 0f) {
				if(plane.transform.position.x < readytodec){
				sickNum += Mathf.Min(sicknum, happyNum);
				happyNum -= Mathf.Min(sicknum, happyNum);
				timerGears = 3f;
				randomSound = Random.Range(1, 5);
				if(randomSound == 1f){
					source.PlayOneShot(sickSound1, 1f);
				}
				if(randomSound == 2f){
					source.PlayOneShot(sickSound2, 1f);
				}
				if(randomSound == 3f){
					source.PlayOneShot(sickSound3, 1f);
				}
				if(randomSound == 4f){
					source.PlayOneShot(sickSound4, 1f);
				}
				if(!SickExplenationManager.instance.GearsBoxOpen && !SickExplenationManager.instance.LowBoxOpen){
					SickExplenationManager.instance.StartBox("你在飞行过程中没有升起机轮。");
					SickExplenationManager.instance.GearsBoxOpen = true;
				}
				}
			}else if(planeScript.takeoff && planeScript.gearsDown){
				timerGears -= Time.deltaTime;
			}else{
				if(SickExplenationManager.instance.GearsBoxOpen){
				SickExplenationManager.instance.StopBox();
				SickExplenationManager.instance.GearsBoxOpen = false;
				}
			}
			
		} else{
			// With no happy passengers left, the penalties stop and the food display is reset.
			foodActive = false;
			foodon.SetActive(false);
			foodoff.SetActive(true);
			
		}
	}
}
}
