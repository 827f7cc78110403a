// The flight levels: the china-japan route flown from the map, its in-flight events, crash and continue,
// the controls, the objectives and the takeoff tutorial's end; then the rules those rest on.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests
{
	/// <summary>The china-japan settings as mapLogic.FlyButton writes them (money from the bundled database's row 0).</summary>
	static readonly object[] ChinaJapan = {
		"continueprice", 100, "minmoney", 14, "passnum", 40, "sickAfterRadio", 15, "great", 30, "ok", 15,
		"sicknum", 1, "turbnum", 0, "speedadd", 5, "divide", 4f, "finalhight", 0.36f, "gearsmoke", 1f,
		"minspeed", 550f, "maxspeed", 1260f, "readytodec", 3000f, "radio1start", 700f, "radio1end", 1000f,
		"radio2start", 3000f, "radio2end", 3300f, "flightTime", 2.5f, "moneyMulti", 1.5f, "foodStart", 1600f,
		"foodend", 2000f, "startrunway", 3730f, "endrunway", 4269.975f, "turb1start", 0f, "turb1end", 0f,
		"turb2start", 0f, "turb2end", 0f, "turb3start", 0f, "turb3end", 0f, "turb4start", 0f, "turb4end", 0f,
		"speed", 2000f, "fueldis", 2120f, "soundpitch", 0.006666667f, "speedmove", 10f, "backstartmove", 3350f,
		"backgroundlim", 8.3f, "foregroundlim", 8.3f, "citymove", 21.5f, "whatlevel", "china - japan",
		"nameForStars", "chinajapan"
	};

	static plane P { get { return Play.Get<plane> ("Cube"); } }
	static logicS L { get { return logicS.instance; } }
	static GameObject Cam { get { return Play.Object ("Main Camera"); } }

	/// <summary>A new run on the china-japan settings and then these PlayerPrefs ("key", value pairs), the level
	/// loaded and its first frame run. Random is seeded with 1, whose first draws give rain at tier 2, an engine
	/// failure once due and failed gears once due.</summary>
	static plane Level (params object[] prefs)
	{
		Play.Start ("china - japan", ChinaJapan.Concat (prefs).ToArray ());
		Host.Frame ();
		return P;
	}

	/// <summary>Holds the plane in the air at (x, y) with that nose and speed: its own update is off, so logicS and
	/// the others read this state each frame.</summary>
	static plane At (float x, float y, float nose = 0f, float speed = 1200f)
	{
		plane p = P;
		p.NoUpdate = true;
		p.takeoff = true;
		p.speed = speed;
		p.height = y;
		p.transform.position = new Vector3 (x, y);
		p.transform.rotation = Quaternion.Euler (0, 0, nose);
		p.yspeed = speed / 10f * Mathf.Tan (nose * Mathf.Deg2Rad);
		p.myRigidbody.velocity = new Vector3 (speed / 10f, p.yspeed);
		return p;
	}

	/// <summary>Both radio calls answered, so that no penalty falls when the plane is put past them.</summary>
	static void Answer () { Host.Click (Cam, "logicS.mic1button"); Host.Click (Cam, "logicS.mic2button"); }

	static void Until (Func<bool> done, int frames = 3000)
	{
		for (int i = 0; i < frames && !done (); i++)
			Host.Frame ();
		Assert.True (done ());
	}

	/// <summary>The player's hands on the china-japan route: throttle 0.8, climb to 60 and raise the gears, answer
	/// the radio calls, slow to 0.4 past x 3000 and lower the gears, glide onto the runway, cut the throttle on
	/// touchdown; one frame a round until done.</summary>
	static void Pilot (Func<bool> done)
	{
		plane p = P;
		Slider throttle = Play.Get<Slider> ("throttle");
		Until (() => {
			if (done ())
				return true;
			Vector3 pos = p.transform.position;
			float vx = p.speed / 10f;
			bool approach = pos.x > 3300;
			float want = approach ? Mathf.Max (0.36f, 60f * (3780f - pos.x) / 480f) : 60f;
			float vy = Mathf.Clamp ((approach ? -vx / 8f : 0f) + 2f * (want - pos.y), -7f, 20f);
			float aim = p.speed < 560 ? 0f : pos.x > 3600 && pos.y < 3f ? -0.8f : Mathf.Clamp (Mathf.Atan2 (vy, vx) * Mathf.Rad2Deg, -10f, 14f);
			Host.Axis ("Vertical", aim / 30f);
			throttle.value = pos.x > 3600 && pos.y < 0.37f ? 0f : pos.x > 3000 ? 0.4f : 0.8f;
			if (p.gearsDown == (pos.y > 10f && pos.x < 3000f))
				Host.Click (Play.Object ("Cube"), "plane.gearsButton");
			for (int m = 1; m <= 2; m++)
				if (Play.Active ("micbutton" + m))
					Host.Click (Cam, "logicS.mic" + m + "button");
			return false;
		});
	}

	static float Nose (string name) { return Mathf.DeltaAngle (0f, Play.Object (name).transform.eulerAngles.z); }

	/// <summary>Picked on the map, china-japan is flown and landed; the hours are added, five stars, the
	/// objective and the pay; okbutton posts to the leaderboard, asks for an interstitial, logs step 33, loads the map.</summary>
	[Fact]
	public void FlightFromTheMapIsLandedScoredAndOkReturnsToTheMap ()
	{
		Play.Start ("map");
		PlayerPrefs.SetInt ("money", 500);
		PlayerPrefs.SetInt ("chinajapan", 1);
		PlayerPrefs.SetInt ("takeofftutorial", 1);
		Host.Load ("map");
		Host.Frame ();
		Host.Tap (Play.Object ("china"));
		Host.Frame ();
		Host.Tap (Play.Object ("tokyo"));
		Host.Frame ();
		Host.Click (Cam, "mapLogic.FlyButton");
		Until (() => Application.loadedLevelName == "china - japan");
		Pilot (() => P.transform.position.x > 1500f);
		Assert.True (P.takeoff && !P.gearsDown && P.height > 50f);
		Pilot (() => P.Finish);
		Assert.True (P.gearsDown && !P.crush && P.transform.position.x > 3730f && P.transform.position.x < 4269.975f);
		Assert.Equal (2.5f, PlayerPrefs.GetFloat ("time"));
		Assert.Equal (5, PlayerPrefs.GetInt ("chinajapanstars"));
		Assert.Equal (405 + 100 + 60 + 14, PlayerPrefs.GetInt ("money"));
		Assert.True (PlayerPrefs.GetInt ("obj") == 2 && PlayerPrefs.GetInt ("objcash") == 150);
		Assert.True (Play.Active ("finishcan") && Play.Active ("texts0") && !Play.Active ("flycan"));
		Assert.Equal ("40/40", Play.Text ("passtxt"));
		Host.Wait (4.2f);
		Assert.Equal ("2.0", Play.Text ("clocktxt"));
		Assert.InRange (int.Parse (Play.Text ("totalmoneytxt")), 150, 174);
		Host.Click (Cam, "logicS.okbutton");
		Host.Frame ();
		Assert.True (Play.Logged ("leaderboard: posted score 2") && Play.Logged ("ads: no interstitial available"));
		Assert.True (Play.Logged ("tutorialStep=33") && PlayerPrefs.GetInt ("finishChinaJapan") == 1 && Application.loadedLevelName == "map");
		Play.NoErrors ();
	}

	/// <summary>What the player meets on the way: rain below 40 (tier 2), a radio call answered, the meal
	/// service and the approach ATC message.</summary>
	[Fact]
	public void InFlightEventsShowAsTheFlightGoes ()
	{
		Level ("tier", 2);
		Assert.True (P.rainning);
		At (600, 30);
		Host.Frame ();
		Assert.True (Play.Active ("rain"));
		At (800, 60);
		Host.Frame ();
		Assert.True (!Play.Active ("rain") && Play.Active ("micbutton1"));
		Host.Click (Cam, "logicS.mic1button");
		Assert.False (Play.Active ("micbutton1"));
		At (1700, 60);
		Host.Frame ();
		Assert.True (L.happyNum == 40 && L.foodActive && Play.Active ("foodon") && Play.Active ("greenPanel"));
		Assert.Equal ("正在给乘客供应食物，请稳定飞行。", Play.Text ("GreenstatusTxt"));
		At (2100, 60);
		Host.Frames (2);
		Assert.False (Play.Active ("foodon") || Play.Active ("greenPanel"));
		At (3100, 60);
		Host.Frame ();
		Assert.True (Play.Active ("panel") && Play.Active ("micbutton2"));
		Assert.Contains ("航班 " + ATCController.instance.flightNum, Play.Text ("messegeTxt"));
		Assert.Equal ("机场接近，请开始下降", Play.Text ("GreenstatusTxt"));
		Play.NoErrors ();
	}

	/// <summary>Diving into the ground crashes; the continue panel offers the price; watchVideo asks the
	/// ad stand-in; payUp takes the price and the flight goes on at height 60.</summary>
	[Fact]
	public void CrashShowsTheContinuePanelAndPayUpFliesOn ()
	{
		Level ("money", 150);
		Pilot (() => P.height > 20f);
		Host.Axis ("Vertical", -1f);
		Until (() => Play.Active ("continueCan"));
		Host.Frame ();
		Assert.True (P.crush && Play.Active ("retry") && L.deadNum == 40 && Play.Logged ("analytics: continuePopup"));
		Assert.True (Play.Text ("ContinueMoneyTxt") == "100" && Play.Text ("MymoneyTxt") == "150");
		Host.Click (Cam, "logicS.watchVideo");
		Assert.True (Play.Logged ("ads: no rewarded video available"));
		Host.Axis ("Vertical", 0f);
		Host.Click (Cam, "logicS.payUp");
		Assert.Equal (50, PlayerPrefs.GetInt ("money"));
		Assert.False (Play.Active ("continueCan") || P.crush || P.Finish);
		Assert.True (P.transform.position.y == 60f && L.happyNum == 40);
		Host.Wait (2f);
		Assert.True (P.height > 55f && !P.crush);
		Play.NoErrors ();
	}

	/// <summary>With the slider steady, the touch throttle's speed stays until the slider moves again;
	/// FastForward doubles time and NormalSpeed ends it; pause stops the flight and resume goes on; the needle
	/// follows the speed.</summary>
	[Fact]
	public void FlightControlsWork ()
	{
		Level ();
		Slider throttle = Play.Get<Slider> ("throttle");
		throttle.value = 0.5f;
		Host.Frames (150);
		Assert.Equal (750f, P.speed);
		for (int i = 0; i < 10; i++) {
			Host.Tap (Play.Object ("throttleUp"));
			Host.Frame ();
		}
		Host.Frames (30);
		Assert.Equal (800f, P.speed);
		throttle.value = 0.4f;
		Host.Frames (40);
		Assert.Equal (600f, P.speed);
		Assert.True (P.GetComponent<AudioSource> ().pitch > 1f);
		Pilot (() => P.transform.position.x > 1100f);
		Host.Click (Cam, "timeControll.FastForward");
		Assert.True (Time.timeScale == 2f && Play.Active ("nsButton") && !Play.Active ("ffButton") && Play.Active ("fastimage"));
		Host.Click (Cam, "timeControll.NormalSpeed");
		Assert.Equal (1f, Time.timeScale);
		Host.Click (Cam, "logicS.pausebutton");
		float x = P.transform.position.x;
		Host.Frames (30);
		Assert.True (Time.timeScale == 0f && Play.Active ("pausecan") && !Play.Active ("flycan") && P.transform.position.x == x);
		Host.Click (Cam, "logicS.resumebutton");
		Host.Frame ();
		Assert.True (Time.timeScale == 1f && !Play.Active ("pausecan") && P.transform.position.x > x);
		Assert.Equal (-170f * (P.speed - 1000f) / 1000f, Nose ("speedNeedleRotate"), 2);
		Play.NoErrors ();
	}

	/// <summary>A met objective (obj 20, height 500) pays objcash and moves to the next one with 50 more.</summary>
	[Fact]
	public void MetObjectivePaysAndMovesOn ()
	{
		Level ("obj", 20, "objcash", 300, "money", 0, "obj20", "reach500");
		Assert.True (Play.Text ("objectivetxt") == "reach500" && Play.Text ("objectivecash") == "300");
		Answer ();
		At (1500, 520);
		Host.Frame ();
		At (4000, 0.36f, 0, 0);
		Until (() => P.Finish, 90);
		Assert.True (L.objcomplete && Play.Text ("objtxt") == "reach500");
		Assert.Equal (300 + 60 + 14, PlayerPrefs.GetInt ("money"));
		Assert.True (PlayerPrefs.GetInt ("obj") == 21 && PlayerPrefs.GetInt ("objcash") == 350);
		Play.NoErrors ();
	}

	/// <summary>The first start plays the takeoff tutorial; landing scores it without stars, and
	/// ActivateAfterLanding marks it done and leaves for the map, so the next start opens the main menu.</summary>
	[Fact]
	public void TutorialEndLeadsTheNextStartToTheMainMenu ()
	{
		Play.Start ("splash");
		Until (() => Application.loadedLevelName == "tutorialTakeoff", 300);
		Host.Frame ();
		Assert.True (L.isTutorial);
		At (6600, 0.39f, 0, 0);
		Until (() => P.Finish, 90);
		Assert.True (Play.Active ("texts0") && !PlayerPrefs.HasKey ("tutorialTakeoffstars"));
		Host.Click (Play.Object ("TutorialEnd"), "ActivateNextTutorialScript.ActivateAfterLanding");
		Host.Frame ();
		Assert.True (PlayerPrefs.GetInt ("takeofftutorial") == 1 && Application.loadedLevelName == "map");
		Host.Load ("splash");
		Until (() => Application.loadedLevelName == "mainMenu", 300);
		Play.NoErrors ();
	}

	/// <summary>Landing scores the star band of the happy passengers (a worse flight keeps the best saved) and pays
	/// objcash (objective 3, landed) + happy x multiplier + minmoney.</summary>
	[Theory]
	[InlineData (40, 0, 0, 5)]
	[InlineData (30, 0, 1, 4)]
	[InlineData (15, 0, 2, 3)]
	[InlineData (14, 0, 3, 2)]
	[InlineData (14, 4, 3, 4)]
	public void LandingScoresStarsAndPays (int happy, int best, int text, int stars)
	{
		Level ("obj", 3, "money", 0, "chinajapanstars", best);
		Answer ();
		L.happyNum = happy;
		At (4000, 0.36f, 0, 0);
		Until (() => P.Finish, 90);
		Assert.True (Play.Active ("texts" + text));
		Assert.Equal (stars, PlayerPrefs.GetInt ("chinajapanstars"));
		Assert.Equal (100 + (int)(happy * 1.5f) + 14, PlayerPrefs.GetInt ("money"));
		Assert.Equal (happy + "/40", Play.Text ("passtxt"));
		Play.NoErrors ();
	}

	/// <summary>Sick passengers: a missed radio call (clamped at no happy one left), and food, low-flight, dive and
	/// gear penalties with their boxes after 1, 30, 1 and 40 seconds (sicknum at a time, or the happy ones left).</summary>
	[Theory]
	[InlineData (1001, 60, 0, false, 40, 0.05f, 25, "")]
	[InlineData (1001, 60, 0, false, 10, 0.05f, 0, "")]
	[InlineData (1700, 30, 0, false, 40, 1.2f, 39, "乘客吃的很稳定!")]
	[InlineData (600, 30, 0, false, 40, 30.5f, 39, "你飞的太低了!")]
	[InlineData (600, 60, -15, false, 40, 1.2f, 39, "你下降速度太快了")]
	[InlineData (600, 60, 20, false, 40, 1.2f, 39, "你爬升太快了")]
	[InlineData (600, 60, 0, true, 40, 40.5f, 39, "你在飞行过程中没有升起机轮。")]
	[InlineData (1700, 30, 0, false, 3, 1.2f, 0, "乘客吃的很稳定!", 5)]
	public void PenaltiesMakePassengersSick (float x, float y, float nose, bool gearsDown, int happy, float seconds, int after, string box, int sicknum = 1)
	{
		Level ("sicknum", sicknum);
		if (x != 1001)
			Host.Click (Cam, "logicS.mic1button");
		L.happyNum = happy;
		L.sickNum = 40 - happy;
		At (x, y, nose).gearsDown = gearsDown;
		Host.Wait (seconds);
		Assert.Equal (after, L.happyNum);
		Assert.Equal (40 - after, L.sickNum);
		Assert.Equal (box, Play.Active ("box") ? Play.Text ("boxTxt") : "");
		Play.NoErrors ();
	}

	/// <summary>Stalling shows the red alert until the speed is back; 15 s at maxspeed sets the engine on fire (alert,
	/// fire button, nose down); the extinguisher puts it out.</summary>
	[Fact]
	public void StallAndFireAlertsAndTheExtinguisher ()
	{
		Level ();
		At (1200, 60, 0, 500);
		Host.Frame ();
		Assert.True (Play.Active ("redPanel") && Play.Text ("RedstatusTxt") == "熄火" && Play.Get<AudioSource> ("ATC").enabled);
		P.speed = 1260;
		Host.Frames (2);
		Assert.False (Play.Active ("redPanel"));
		Host.Wait (14f);
		Assert.False (L.overspeedActive);
		Host.Wait (1.5f);
		Assert.True (L.overspeedActive && Play.Active ("firebutton") && Play.Active ("fire1") && Nose ("Cube") < -5f);
		Assert.Equal ("发动机过热起火了，快把火扑灭.", Play.Text ("RedstatusTxt"));
		Host.Click (Cam, "logicS.overButton");
		Host.Frame ();
		Assert.True (!L.overspeedActive && !Play.Active ("firebutton") && !Play.Active ("fire1") && !Play.Active ("redPanel") && Play.Active ("smoke1"));
		Play.NoErrors ();
	}

	/// <summary>Continue is refused without the price; NoThanks scores the crash one star and the minimum pay;
	/// retrybutton loads the level again.</summary>
	[Fact]
	public void ContinueNeedsTheMoneyNoThanksScoresOneStarRetryReloads ()
	{
		Level ("money", 99, "obj", 3);
		P.takeoff = P.crush = true;
		Until (() => Play.Active ("continueCan"), 90);
		Host.Click (Cam, "logicS.payUp");
		Assert.True (Play.Active ("continueCan") && P.crush && PlayerPrefs.GetInt ("money") == 99);
		Host.Click (Cam, "logicS.NoThanks");
		Assert.True (!Play.Active ("continueCan") && Play.Active ("finishcan") && Play.Active ("texts4"));
		Assert.True (PlayerPrefs.GetInt ("chinajapanstars") == 1 && PlayerPrefs.GetFloat ("time") == 0f);
		Assert.Equal (99 + 14, PlayerPrefs.GetInt ("money"));
		plane crashed = P;
		Host.Click (Cam, "logicS.retrybutton");
		Host.Frame ();
		Assert.True (Application.loadedLevelName == "china - japan" && P != crashed && !P.crush);
		Play.NoErrors ();
	}

	/// <summary>FastForward is refused before x 1000, past the descent point, paused, on fire, slow or crashed; once
	/// on, the meal window, the descent point, a fire, a stall and a crash each end it.</summary>
	[Fact]
	public void FastForwardOnlyWhenItsConditionsHold ()
	{
		Action[] refused = {
			() => At (990, 60), () => At (3000, 60), () => At (1200, 60).paused = true, () => { At (1200, 60); L.overspeedActive = true; },
			() => At (1200, 60, 0, 550), () => At (1200, 60).crush = true
		};
		Action[] cancels = {
			() => At (1600, 60), () => { At (1600, 60); Host.Frame (); At (1700, 60); Host.Click (Cam, "timeControll.FastForward");
				Assert.Equal (2f, Time.timeScale); At (3000, 60); },
			() => L.overspeedActive = true, () => P.speed = 500, () => P.crush = true
		};
		foreach (Action set in refused) {
			Level ();
			set ();
			Host.Click (Cam, "timeControll.FastForward");
			Assert.True (Time.timeScale == 1f && timeControll.instance.fastUsedTimes == 0);
			Play.NoErrors ();
		}
		foreach (Action cancel in cancels) {
			Level ();
			At (1100, 60);
			Host.Click (Cam, "timeControll.FastForward");
			Assert.Equal (2f, Time.timeScale);
			cancel ();
			Host.Frame ();
			Assert.True (Time.timeScale == 1f && Play.Active ("ffButton") && !Play.Active ("nsButton"));
			Play.NoErrors ();
		}
	}

	/// <summary>The speed needle: 170 degrees standing, down to 0 at half of "speed", on to -170 at full.</summary>
	[Theory]
	[InlineData (0, 170)]
	[InlineData (500, 85)]
	[InlineData (2000, -170)]
	public void SpeedNeedleSweepsBothHalves (float speed, float angle)
	{
		Level ();
		At (1200, 60, 0, speed);
		Host.Frame ();
		Assert.Equal (angle, Nose ("speedNeedleRotate"), 2);
		Play.NoErrors ();
	}

	/// <summary>Turbulence pushes the plane down (no harder after a pause in it), an engine failure halves its speed,
	/// failed gears stay up, the fuel runs out past 2 x fueldis and a bird strike brings the plane down.</summary>
	[Theory]
	[InlineData ("turbulence")]
	[InlineData ("engine")]
	[InlineData ("gears")]
	[InlineData ("fuel")]
	[InlineData ("birds")]
	public void FlightEventsChangeTheFlight (string what)
	{
		switch (what) {
		case "turbulence":
			Level ("turbnum", 1, "turb1start", 1000f, "turb1end", 1000f);
			At (1001, 60).NoUpdate = false;
			Host.Frame ();
			Assert.Equal ("前方有气流会导致颠簸，注意躲避!.", Play.Text ("GreenstatusTxt"));
			Until (() => P.StartTurb1, 150);
			Host.Click (Cam, "logicS.pausebutton");
			Host.Frames (150);
			Host.Click (Cam, "logicS.resumebutton");
			Host.Wait (2f);
			Assert.True (P.height < 50f && !P.crush);
			break;
		case "engine":
			Level ("enginefail", 10, "tier", 2);
			At (3001, 60);
			Host.Frame ();
			Assert.True (P.maxspeed == 750f && P.speed == 750f && PlayerPrefs.GetInt ("enginefail") == 0);
			Assert.Equal ("Engine Failure!", Play.Text ("RedstatusTxt"));
			break;
		case "gears":
			Level ("noGears", 5);
			Assert.True (P.noGears && PlayerPrefs.GetInt ("noGears") == 0);
			Assert.Equal ("无法打开机轮，请缓慢迫降！", Play.Text ("RedstatusTxt"));
			Host.Click (Play.Object ("Cube"), "plane.gearsButton");
			Host.Click (Play.Object ("Cube"), "plane.gearsButton");
			Assert.False (P.gearsDown);
			break;
		case "fuel":
			Level ();
			Play.Get<Slider> ("throttle").value = 0.8f;
			At (4230, 60).NoUpdate = false;
			Host.Wait (1f);
			Assert.True (P.noFuel && P.speed < 1200f && Nose ("Cube") < -10f);
			Assert.Equal ("没有燃料了！要坠机啦.....", Play.Text ("RedstatusTxt"));
			break;
		case "birds":
			Level ("birds", 5, "tier", 2);
			Play.Get<Slider> ("throttle").value = 0.5f;
			At (1000, 8, 0, 1000).NoUpdate = false;
			Host.Frame ();
			Assert.NotNull (GameObject.Find ("birds(Clone)"));
			Until (() => P.crush && Play.Active ("fire2"), 150);
			break;
		}
		Play.NoErrors ();
	}

	/// <summary>objfunc decides each objective: for each, a flight state that meets it and one that misses it by one
	/// condition ("" is a fresh flight on the ground, not crashed; a number past 27 is never met).</summary>
	[Theory]
	[InlineData (1, "takeoff", "")]
	[InlineData (2, "high:200", "high:199")]
	[InlineData (3, "", "crush")]
	[InlineData (4, "route:dubai-israel", "")]
	[InlineData (5, "happy:26", "happy:25")]
	[InlineData (6, "crush x:500", "crush x:520")]
	[InlineData (7, "stall", "")]
	[InlineData (8, "rain", "rain crush")]
	[InlineData (9, "happy:36", "happy:35")]
	[InlineData (10, "fire", "fire crush")]
	[InlineData (11, "route:russia-france", "route:france-russia crush")]
	[InlineData (12, "high:119", "high:120")]
	[InlineData (13, "route:israel-dubai", "route:israel-dubai happy:39")]
	[InlineData (14, "x:4100", "x:4170")]
	[InlineData (15, "route:israel-dubai nogears", "route:israel-dubai")]
	[InlineData (16, "route:israel-russia", "route:israel-russia crush")]
	[InlineData (17, "route:israel-russia happy:151", "route:israel-russia happy:150")]
	[InlineData (18, "", "gearsup")]
	[InlineData (19, "route:russia-israel", "route:russia-israel turb")]
	[InlineData (20, "high:500", "high:499")]
	[InlineData (21, "route:israel-france", "")]
	[InlineData (22, "route:israel-france happy:176", "route:israel-france happy:175")]
	[InlineData (23, "route:israel-france x:4100", "route:israel-france x:4200")]
	[InlineData (24, "fast", "fast crush")]
	[InlineData (25, "route:dubai-russia", "route:china-japan")]
	[InlineData (26, "stall", "stall crush")]
	[InlineData (27, "engine", "engine crush")]
	[InlineData (28, null, "takeoff")]
	public void ObjectiveIsDecidedByTheFlight (int obj, string met, string missed)
	{
		if (met != null)
			Assert.True (Objective (obj, met), "objective " + obj + " with " + met);
		Assert.False (Objective (obj, missed), "objective " + obj + " with " + missed);
	}

	static bool Objective (int obj, string state)
	{
		string[] tokens = state.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string route = tokens.Where (t => t.StartsWith ("route:")).Select (t => t.Substring (6).Replace ("-", " - ")).FirstOrDefault ();
		Level ("obj", obj, "whatlevel", route ?? "china - japan");
		plane p = P;
		p.NoUpdate = true;
		foreach (string t in tokens) {
			string[] kv = t.Split (':');
			switch (kv [0]) {
			case "takeoff": p.takeoff = true; break;
			case "crush": p.crush = true; break;
			case "x": p.transform.position = new Vector3 (float.Parse (kv [1]), 0.36f); break;
			case "high": p.height = float.Parse (kv [1]); break;
			case "happy": L.happyNum = int.Parse (kv [1]); break;
			case "stall": p.takeoff = true; p.speed = 500; break;
			case "rain": p.rainning = true; break;
			case "fire": L.overspeedActive = true; break;
			case "nogears": p.noGears = true; break;
			case "gearsup": p.gearsDown = false; break;
			case "turb": p.StartTurb1 = true; break;
			case "engine": p.maxspeed = 750; break;
			case "fast": timeControll.instance.fastUsedTimes = 1; break;
			}
		}
		Host.Frame ();
		Play.NoErrors ();
		return Play.Get<objLogic> ("Main Camera").objfunc ();
	}
}
