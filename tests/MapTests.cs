// The menus and the world map: start-up, main menu, map picks and flying, the route panel, tiers and the
// periodic bonus, the skin shop, special missions, the first-mission guide, the map panels and the back key; then the
// rules those rest on.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests
{
	static GameObject Cam { get { return Play.Object ("Main Camera"); } }
	static mapLogic M { get { return mapLogic.instance; } }

	/// <summary>A new run with these PlayerPrefs, the scene loaded and its first frame run.</summary>
	static void Run (string scene, params object[] prefs) { Play.Start (scene, prefs); Host.Frame (); }

	/// <summary>The map after its first visit (its tutorial done).</summary>
	static void Map (params object[] prefs) { Run ("map", new object[] { "maptutorial", 1 }.Concat (prefs).ToArray ()); }

	static void Click (string obj, string method, string arg = null) { Host.Click (Play.Object (obj), method, arg); }
	static void Cmd (string method, string arg = null) { Host.Click (Cam, method, arg); }

	static void Tap (params string[] pins) { foreach (string pin in pins) Host.Tap (Play.Object (pin)); }

	/// <summary>Each named object is shown (active in the hierarchy); with a leading "!", hidden.</summary>
	static void Shown (params string[] names)
	{
		foreach (string name in names)
			Assert.True (Play.Active (name.TrimStart ('!')) != name.StartsWith ("!"), name);
	}

	/// <summary>Int PlayerPrefs as "key=value ...".</summary>
	static void Ints (string pairs)
	{
		foreach (string[] kv in pairs.Split (' ').Select (p => p.Split ('=')))
			Assert.True (PlayerPrefs.GetInt (kv [0]) == int.Parse (kv [1]), kv [0] + " = " + PlayerPrefs.GetInt (kv [0]));
	}

	/// <summary>Runs the two frames that a scene load asked for takes (the load, the new scene's Start), then checks
	/// the scene.</summary>
	static void Loaded (string scene) { Host.Frames (2); Assert.Equal (scene, Application.loadedLevelName); }

	/// <summary>A DateTime.ToBinary string that many minutes from now, as the cooldowns and the bonus save it.</summary>
	static string In (double minutes) { return DateTime.Now.AddMinutes (minutes).ToBinary ().ToString (); }

	static double MinutesTo (string key) { return (DateTime.FromBinary (long.Parse (PlayerPrefs.GetString (key))) - DateTime.Now).TotalMinutes; }

	/// <summary>The splash parses the database (its decimals on a device that writes a comma), finds no
	/// connection, writes the objective texts and a tip, then loads the takeoff tutorial (with its settings) on a first
	/// run, else the main menu.</summary>
	[Theory]
	[InlineData (0, "tutorialTakeoff")]
	[InlineData (1, "mainMenu")]
	public void StartUpLoadsTheTutorialOnceThenTheMainMenu (int tutorialDone, string next)
	{
		Play.Start ("splash", "takeofftutorial", tutorialDone);
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone ();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		Text tip = Play.Get<Text> ("tiptext");
		Host.Frames (2);
		Assert.Equal (1.5f, DataBaseXML.instance.structToUse [0].multiplier);
		Assert.True (Play.Logged ("no connection") || Play.Logged ("download failed"));
		Assert.Equal ("成功起飞 在发动机故障中幸存", PlayerPrefs.GetString ("obj1") + " " + PlayerPrefs.GetString ("obj27"));
		Assert.StartsWith ("提示", tip.text);
		Assert.Equal (next, Application.loadedLevelName);
		Assert.Equal (tutorialDone == 0 ? "tutorialTakeoff" : "", PlayerPrefs.GetString ("whatlevel"));
		Assert.Equal (tutorialDone == 0 ? 6487f : 0f, PlayerPrefs.GetFloat ("startrunway"));
		Play.NoErrors ();
	}

	/// <summary>The start-up's connection probe gives up on a server that never answers, rather than hold the game.</summary>
	[Fact]
	public void ConnectionProbeGivesUpOnASilentServer ()
	{
		Play.Start ("splash");
		TcpListener silent = new TcpListener (IPAddress.Loopback, 0);
		silent.Start ();
		try {
			Stopwatch clock = Stopwatch.StartNew ();
			Assert.Equal ("", DataBaseXML.instance.GetHtmlFromUri ("http://localhost:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/"));
			Assert.InRange (clock.Elapsed.TotalSeconds, 0, 10);
		} finally {
			silent.Stop ();
		}
	}

	/// <summary>The login button shows; a login is refused without an account; with a test account the name and
	/// picture show and the button hides; Play loads the map.</summary>
	[Fact]
	public void MainMenuLogsInWithATestAccountAndPlaysTheMap ()
	{
		FB.SetTestAccount (null);
		try {
			Run ("mainMenu");
			Shown ("LoginButton", "!FBName", "!FBPicture");
			Click ("FBManager", "FBManager.FBlogin");
			Assert.True (Play.Logged ("analytics: socialLogin {") && Play.Logged ("socialLoginStatus=false"));
			Shown ("LoginButton");
			FB.SetTestAccount ("Dana");
			Click ("FBManager", "FBManager.FBlogin");
			Assert.True (Play.Logged ("socialLoginStatus=true"));
			Assert.Equal ("Wellcome Back\nCaptain Dana", Play.Text ("FBName"));
			Assert.NotNull (Play.Get<Image> ("FBPicture").sprite);
			Shown ("FBName", "FBPicture", "!LoginButton");
			Click ("LoadingManager", "LoadingManager.StartLoad", "map");
			Loaded ("map");
			Play.NoErrors ();
		} finally {
			FB.SetTestAccount (null);
		}
	}

	/// <summary>Two pins name the cities and show the fare; ClearButton clears all; FlyButton on an unlocked
	/// route, with money just covering the fare, takes it, writes the route's settings and loads its level (israel-japan's
	/// second radio window opens before it closes).</summary>
	[Fact]
	public void MapPicksTwoCitiesAndFliesTheRoute ()
	{
		Map ("money", 95, "chinajapan", 1);
		Tap ("china", "tokyo");
		Assert.Equal ("china japan 95", M.City1.text + " " + M.City2.text + " " + M.FlightCostText.text);
		Shown ("china marker", "tokyo marker", "instractions");
		Assert.Equal (new Vector3 (8, 2), M.lineRenderer.GetPosition (1));
		Cmd ("mapLogic.ClearButton");
		Assert.Equal ("0", M.pressCount + M.City1.text + M.City2.text + M.FlightCostText.text);
		Shown ("!china marker", "!tokyo marker", "!instractions");
		Assert.Equal (0f, M.lineRenderer.startWidth);
		Tap ("tokyo", "china");
		Cmd ("mapLogic.FlyButton");
		Ints ("money=0 minmoney=14 continueprice=100");
		Assert.Equal ("japan - china chinajapan 2.5", PlayerPrefs.GetString ("whatlevel") + " " + PlayerPrefs.GetString ("nameForStars")
			+ " " + PlayerPrefs.GetFloat ("flightTime"));
		Assert.True (Play.Logged ("flightPrice=95"));
		Loaded ("japan - china");
		Map ("money", 1000, "israeljapan", 1);
		Tap ("israel", "tokyo");
		Cmd ("mapLogic.FlyButton");
		Assert.True (PlayerPrefs.GetFloat ("radio2start") < PlayerPrefs.GetFloat ("radio2end"));
		Play.NoErrors ();
	}

	/// <summary>The route panel shows the prices; a route button unlocks an allowed route and takes its cost;
	/// okbutton closes the panel and drops the highlight.</summary>
	[Fact]
	public void RoutePanelUnlocksARouteAndCloses ()
	{
		Map ("money", 1000);
		Cmd ("mapLogic.routebutton");
		Shown ("routecan", "!can");
		Assert.Equal ("FREE 500$", Play.Text ("costTexts0") + " " + Play.Text ("costTexts1"));
		Cmd ("routesScript.RouteButton", "1");
		Ints ("israeldubai=1 money=500");
		Assert.Equal ("", Play.Text ("costTexts1"));
		Assert.Equal (Color.yellow, Play.Get<Image> ("routeButtons1").color);
		Cmd ("mapLogic.okbutton");
		Shown ("!routecan", "can");
		Assert.Equal (Color.white, Play.Get<Image> ("routeButtons1").color);
		Assert.True (Cam.GetComponent<routesScript> ().buttonChange == null && !M.loading);
		Play.NoErrors ();
	}

	/// <summary>Flight hours raise the tier; the due bonus shows the tier's reward; the video grants nothing;
	/// winBonus pays it and sets the next one 6 hours ahead.</summary>
	[Fact]
	public void TierRisesAndTheDueBonusIsPaid ()
	{
		Map ("time", 30f, "money", 100, "firstflightpress", 1, "bonustime", In (-1));
		Ints ("tier=2");
		Shown ("bonusPanel", "!bonusImage");
		Assert.Equal ("500", Play.Text ("winBonusTxt"));
		Cmd ("mapLogic.bonusVideoButton");
		Assert.True (Play.Logged ("ads: no rewarded video available"));
		Assert.False (M.collectBtn.interactable);
		Ints ("money=100");
		Cmd ("mapLogic.winBonus");
		Host.Frame ();
		Ints ("money=600");
		Shown ("!bonusPanel", "bonusImage");
		Assert.True (M.collectBtn.interactable);
		Assert.InRange (MinutesTo ("bonustime"), 359, 360);
		Assert.StartsWith ("05:59:", Play.Text ("dailyBonusTxt"));
		Assert.True (Play.Logged ("analytics: periodicBonusClaimed"));
		Play.NoErrors ();
	}

	/// <summary>The skin shop shows the database prices (a million or more as "2.5M$"), buys a skin without
	/// wearing it, chooses it on the next tap, closes with done; colorButton opens the "colors" scene.</summary>
	[Fact]
	public void SkinShopBuysAndChoosesASkin ()
	{
		Map ("money", 30000);
		Cmd ("mapLogic.skinsButton");
		Host.Frame ();
		Shown ("Skincan", "!can");
		Assert.Equal ("5,000$ 20,000$ 100,000$ 2.5M$ 30000", string.Join (" ", new[] { "redMoneyText", "greenMoneyText", "fenvodorMoneyText",
			"royalMoneyText", "moneyTxt" }.Select (Play.Text)));
		Click ("Skincan", "skinsCanvas.red");
		Ints ("money=25000 redunlock=1");
		Shown ("!redmoney", "!redMoneyText");
		Assert.Equal ("blue", PlayerPrefs.GetString ("color", "blue"));
		Click ("Skincan", "skinsCanvas.red");
		Assert.Equal ("red", PlayerPrefs.GetString ("color"));
		Assert.True (!Play.Get<Button> ("Red").interactable && Play.Get<Button> ("Blue").interactable);
		Assert.True (Play.Logged ("analytics: skinChosen"));
		Click ("Skincan", "skinsCanvas.done");
		Shown ("!Skincan", "can");
		Assert.False (M.SkinOpen);
		Cmd ("mapLogic.colorButton");
		Loaded ("colors");
		Assert.Equal ("5,000$", Play.Text ("redMoneyText"));
		Assert.False (Play.Get<Button> ("Red").interactable);
		Shown ("!redMoneyText", "greenMoneyText");
		Play.NoErrors ();
	}

	/// <summary>Flight hours unlock missions (badge, lock icons, progress); cooldowns count down on screen; an
	/// unlocked mission starts, saves its cooldown, writes its settings and loads its level.</summary>
	[Fact]
	public void SpecialMissionsUnlockByHoursAndStart ()
	{
		Map ("time", 75f, "missioncooldown1", In (30));
		Assert.Equal ("2", Play.Text ("notifTxt"));
		Shown ("notifImage");
		Click ("Missions", "missionScript.openMission");
		Host.Frame ();
		Shown ("missionCan", "lockedIcons2", "CoolDownTexts0", "CoolDownTexts1", "!can", "!lockedIcons0", "!lockedIcons1", "!CoolDownTexts2");
		Assert.Equal ("75.0/105", Play.Text ("houreToUnlockTexts2"));
		Assert.Equal ("准备", Play.Text ("CoolDownTexts0"));
		Assert.StartsWith ("冷却时间:\n00:29:", Play.Text ("CoolDownTexts1"));
		Click ("Missions", "missionScript.russiaIsrael");
		Assert.InRange (MinutesTo ("missioncooldown0"), 59, 60);
		Ints ("didfirst=1 passnum=100");
		Assert.True (Play.Active ("loading") && M.loading);
		Assert.Equal ("special1", PlayerPrefs.GetString ("nameForStars"));
		Loaded ("russia - israel - special");
		Play.NoErrors ();
	}

	/// <summary>The first-mission guide shows once its conditions hold, pages with Next and Back, closes
	/// with Done, and is gone once the first mission has been flown.</summary>
	[Fact]
	public void FirstMissionGuidePagesAndCloses ()
	{
		Map ("time", 20f, "israeldubai", 1);
		Shown ("popup1", "popUp1Window1");
		Assert.False (Play.Get<Button> ("buttons0").interactable);
		Click ("FirstMission", "FirstMissionUnlock.NextSection", "popUp1Window2");
		Shown ("!popUp1Window1", "popUp1Window2");
		Click ("FirstMission", "FirstMissionUnlock.BackSection", "popUp1Window1");
		Shown ("!popUp1Window2", "popUp1Window1");
		Click ("FirstMission", "FirstMissionUnlock.NextSection", "popUp1Window2");
		Shown ("!popUp1Window1", "popUp1Window2");
		Click ("FirstMission", "FirstMissionUnlock.Done", "popup1");
		Shown ("!popup1");
		Click ("Missions", "missionScript.russiaIsrael");
		Host.Load ("map");
		Host.Frame ();
		Shown ("!popup1");
		Play.NoErrors ();
	}

	/// <summary>The map's panels: opener on an object, closer on an object, the panel.</summary>
	static readonly string[][] Panels = {
		new[] { "Main Camera", "mapLogic.objButton", "Main Camera", "mapLogic.okbutton", "Objcan" },
		new[] { "Main Camera", "mapLogic.routebutton", "Main Camera", "mapLogic.okbutton", "routecan" },
		new[] { "Missions", "missionScript.openMission", "Missions", "missionScript.ok", "missionCan" },
		new[] { "Main Camera", "mapLogic.skinsButton", "Skincan", "skinsCanvas.done", "Skincan" },
		new[] { "Main Camera", "storeScript.StoreButton", "Main Camera", "storeScript.OkButton", "storeCanvas" },
	};

	/// <summary>The first visit's map guide until done; each panel opens over the map and closes back to it;
	/// homeButton leaves for the main menu.</summary>
	[Fact]
	public void MapPanelsOpenAndCloseAndHomeLeaves ()
	{
		Run ("map");
		Shown ("panel");
		Cmd ("mapTutorial.done");
		Shown ("!panel");
		Ints ("maptutorial=1");
		Assert.True (M.tutorialFinish && !Cam.GetComponent<mapTutorial> ().enabled);
		foreach (string[] p in Panels) {
			Click (p [0], p [1]);
			Host.Frame ();
			Shown (p [4], "!can");
			Click (p [2], p [3]);
			Host.Frame ();
			Shown ("!" + p [4], "can");
		}
		Cmd ("mapLogic.homeButton");
		Loaded ("mainMenu");
		Play.NoErrors ();
	}

	/// <summary>The fare is found in either pick order, and is 0 until two cities are picked; a tap on the first city
	/// again is ignored, a third pin replaces the second city (its marker cleared), and taps wait while loading.</summary>
	[Fact]
	public void FareAndPicksFollowThePins ()
	{
		Map ();
		Tap ("ny");
		Assert.Equal (0, M.ChargeForFlight ());
		Tap ("ny");
		Assert.Equal (1, M.pressCount);
		Tap ("paris");
		Assert.Equal ("usafrance 640", M.city1 + M.city2 + " " + M.FlightCostText.text);
		Tap ("rio");
		Assert.Equal ("brazil 500", M.City2.text + " " + M.FlightCostText.text);
		Shown ("!paris marker", "rio marker", "ny marker");
		Cmd ("mapLogic.routebutton");
		Tap ("dubai");
		Assert.Equal ("brazil", M.city2);
		Cmd ("mapLogic.ClearButton");
		Assert.Equal (2, M.pressCount);
		Play.NoErrors ();
	}

	/// <summary>FlyButton with too little money clears the picks and shows the no-money panel, whose button opens the
	/// store; on a locked route, with the money, nothing happens.</summary>
	[Fact]
	public void FlyButtonRefusesShortMoneyAndLockedRoutes ()
	{
		Map ("money", 94, "chinajapan", 1);
		Tap ("china", "tokyo");
		Cmd ("mapLogic.FlyButton");
		Assert.Equal ("0", M.pressCount + M.City1.text + M.City2.text);
		Shown ("!china marker", "NoMoneyPanel");
		Ints ("money=94");
		Cmd ("mapLogic.NoMoneyToFly");
		Shown ("!NoMoneyPanel", "storeCanvas", "!can");
		Assert.True (M.StoreOpen);
		Map ("money", 1000);
		Tap ("israel", "dubai");
		Cmd ("mapLogic.FlyButton");
		Host.Frame ();
		Assert.Equal ("map", Application.loadedLevelName);
		Ints ("money=1000");
		Assert.True (!M.loading && M.pressCount == 2);
		Shown ("!NoMoneyPanel");
		Play.NoErrors ();
	}

	/// <summary>An unlocked route shows no price; a route button refuses a route above the tier or beyond the money,
	/// and never charges an unlocked route twice; the highlight moves to the last button.</summary>
	[Fact]
	public void RouteUnlockNeedsTheTierAndTheMoney ()
	{
		Map ("money", 100000, "tier", 1, "chinajapan", 1);
		Cmd ("mapLogic.routebutton");
		Assert.Equal ("", Play.Text ("costTexts0"));
		Cmd ("routesScript.RouteButton", "3");
		Ints ("israelrussia=0 money=100000");
		Assert.Equal ("3,000$", Play.Text ("costTexts3"));
		Cmd ("routesScript.RouteButton", "2");
		Cmd ("routesScript.RouteButton", "2");
		Ints ("francerussia=1 money=98500");
		Assert.Equal (Color.white, Play.Get<Image> ("routeButtons3").color);
		Assert.Equal (Color.yellow, Play.Get<Image> ("routeButtons2").color);
		PlayerPrefs.SetInt ("money", 499);
		Cmd ("routesScript.RouteButton", "1");
		Ints ("israeldubai=0 money=499");
		Play.NoErrors ();
	}

	/// <summary>The tier is the highest whose hours are reached (inclusive), and a stored higher tier is never
	/// lowered; the bonus reward follows the tier.</summary>
	[Theory]
	[InlineData (24.9f, 1, 1)]
	[InlineData (25f, 1, 2)]
	[InlineData (10f, 3, 3)]
	public void TierRisesWithHoursAndNeverFalls (float hours, int stored, int tier)
	{
		Map ("time", hours, "tier", stored);
		Ints ("tier=" + tier);
		Assert.Equal (new[] { 200, 500, 1000, 2500 } [tier - 1], TierManager.instance.GetBonusReward ());
		Play.NoErrors ();
	}

	/// <summary>The due bonus is paid doubled with multi, and only once; CloseWinBonus dismisses it unpaid for the
	/// visit; it is not shown before it is due, nor before the first tutorial flight.</summary>
	[Fact]
	public void BonusIsPaidOnceDoubledOrDismissed ()
	{
		Map ("money", 0, "firstflightpress", 1, "bonustime", In (-1));
		Cmd ("mapLogic.winBonus", "true");
		Host.Frames (3);
		Ints ("money=400");
		Shown ("!bonusPanel");
		string due = In (-1);
		Map ("money", 0, "firstflightpress", 1, "bonustime", due);
		Cmd ("mapLogic.CloseWinBonus");
		Host.Frames (3);
		Shown ("!bonusPanel");
		Ints ("money=0");
		Assert.Equal (due, PlayerPrefs.GetString ("bonustime"));
		Map ("firstflightpress", 1, "bonustime", In (10));
		Shown ("!bonusPanel", "bonusImage");
		Map ("bonustime", In (-1));
		Shown ("!bonusPanel", "!bonusImage");
		Play.NoErrors ();
	}

	/// <summary>A skin the money does not cover is refused (nothing bought or worn); royal and black are charged their
	/// own price slots (3 and 2).</summary>
	[Fact]
	public void SkinIsRefusedWithoutTheMoneyAndChargedItsOwnPrice ()
	{
		Map ("money", 2600000);
		Cmd ("mapLogic.skinsButton");
		Host.Frame ();
		Click ("Skincan", "skinsCanvas.royal");
		Ints ("money=100000 royalunlock=1");
		Click ("Skincan", "skinsCanvas.black");
		Ints ("money=0 blackunlock=1");
		Click ("Skincan", "skinsCanvas.green");
		Ints ("money=0 greenunlock=0");
		Shown ("greenmoney");
		Assert.Equal ("blue", PlayerPrefs.GetString ("color", "blue"));
		Play.NoErrors ();
	}

	/// <summary>Mission thresholds are inclusive: below one the progress text shows, at it the route unlocks and
	/// gets its countdown.</summary>
	[Theory]
	[InlineData (69.9f, 0)]
	[InlineData (70f, 1)]
	public void MissionUnlocksAtItsHours (float hours, int unlocked)
	{
		Map ("time", hours);
		Ints ("special2=" + unlocked);
		Assert.Equal (unlocked == 1, Play.Object ("CoolDownTexts1").activeSelf);
		Assert.Equal (unlocked == 1 ? "" : "69.9/70", Play.Text ("houreToUnlockTexts1"));
		Play.NoErrors ();
	}

	/// <summary>A tap during a cooldown only pulses the label; a locked mission asks billing, which answers unpaid,
	/// and stays locked; neither starts a flight.</summary>
	[Fact]
	public void MissionTapDuringCooldownOrWhileLockedStartsNothing ()
	{
		string until = In (30);
		Map ("time", 20f, "missioncooldown0", until);
		Play.Object ("CoolDownTexts0").transform.localScale = new Vector3 (0.5f, 0.5f, 1f);
		Click ("Missions", "missionScript.russiaIsrael");
		Assert.Equal (1f, Play.Object ("CoolDownTexts0").transform.localScale.x);
		Assert.Equal (until, PlayerPrefs.GetString ("missioncooldown0"));
		Click ("Missions", "missionScript.DubaiRussia");
		Assert.True (Play.Logged ("billing: purchase of special_2 unpaid"));
		Host.Frame ();
		Assert.Equal ("map", Application.loadedLevelName);
		Assert.False (Play.Active ("loading") || M.loading);
		Ints ("special2=0 didfirst=0");
		Play.NoErrors ();
	}

	/// <summary>Escape closes the open panels one a press in order: store, then objectives and routes, then missions,
	/// then skins; then it leaves for the main menu.</summary>
	[Fact]
	public void EscapeClosesPanelsInOrderThenLeaves ()
	{
		Map ();
		foreach (string[] p in Panels)
			Click (p [0], p [1]);
		Host.Frame ();
		string[][] order = { new[] { "storeCanvas" }, new[] { "Objcan", "routecan" }, new[] { "missionCan" }, new[] { "Skincan" } };
		for (int i = 0; i < order.Length; i++) {
			Host.Key (KeyCode.Escape);
			Host.Frame ();
			for (int j = 0; j < order.Length; j++)
				foreach (string panel in order [j])
					Assert.True (Play.Object (panel).activeSelf == (j > i), panel + " after press " + (i + 1));
		}
		Host.Key (KeyCode.Escape);
		Loaded ("mainMenu");
		Play.NoErrors ();
	}
}
