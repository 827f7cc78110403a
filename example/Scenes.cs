// The scene set-ups of the example host: for each scene that the game loads, the objects it holds, the components on
// them and the inspector values its scripts read, as Unity's scene files would give them. Missing art is blank: an
// inspector reference to a picture, a sound, a panel or a label gets a blank object named after the field, shared by
// the fields of that name in the scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>The map routes in mapLogic's row order: DataBaseXML.structToUse and mapLogic.CostArray.</summary>
	public static readonly string[] Routes = {
		"chinajapan", "israeldubai", "francerussia", "israelrussia", "israelfrance", "russiadubai", "francedubai",
		"russiachina", "brazilusa", "israelchina", "franceusa", "dubaichina", "russiajapan", "usarussia", "dubaijapan",
		"francechina", "francebrazil", "israeljapan", "israelusa", "francejapan", "israelbrazil", "brazilrussia",
		"usadubai", "usajapan", "usachina", "brazildubai", "brazilchina", "braziljapan"
	};

	/// <summary>The map pins: scene object name and pin script, placed on the world map.</summary>
	static readonly Tuple<string, Type, Vector3>[] Pins = {
		Tuple.Create ("ny", typeof(usaTouch), new Vector3 (-6, 2)), Tuple.Create ("rio", typeof(brazilTouch), new Vector3 (-4, -3)),
		Tuple.Create ("paris", typeof(franceTouch), new Vector3 (0, 3)), Tuple.Create ("russia", typeof(russiaTouch), new Vector3 (4, 4)),
		Tuple.Create ("israel", typeof(israelTouch), new Vector3 (2, 1)), Tuple.Create ("dubai", typeof(dubaiTouch), new Vector3 (3, 0)),
		Tuple.Create ("china", typeof(chinaTouch), new Vector3 (6, 2)), Tuple.Create ("tokyo", typeof(japanTouch), new Vector3 (8, 2))
	};

	/// <summary>
	/// Maps each name to the object the current set-up made under it. Make replaces an earlier
	/// entry of the same name. Extra keys such as "txt" or "mapCanvas" are aliases. Because Blank
	/// looks objects up here by field name, an alias makes a field of that name reach an existing
	/// object instead of a new blank.
	/// </summary>
	static Dictionary<string, GameObject> made = new Dictionary<string, GameObject> ();
	/// <summary>The objects that the scene's set-up hid at its start, in that order.</summary>
	public static readonly List<GameObject> Hidden = new List<GameObject> ();

	/// <summary>
	/// Flight is the only builder that takes an argument, the level name, so one set-up serves
	/// every flight level.
	/// </summary>
	public static void Register ()
	{
		Host.RegisterScene ("splash", Splash);
		Host.RegisterScene ("mainMenu", MainMenu);
		Host.RegisterScene ("map", Map);
		Host.RegisterScene ("colors", Colors);
		Host.RegisterScene ("airline", Airline);
		Host.RegisterOtherScenes (Flight);
	}

	/// <summary>The bundled database, the TextAsset that DataBaseXML and AirlineDataBase read.</summary>
	public static TextAsset DatabaseText ()
	{
		// Each call reads the resource again and returns a new TextAsset, so Map, Colors and
		// Airline never share one database text.
		using (Stream s = typeof(DataBaseXML).Assembly.GetManifestResourceStream ("textXmLv2.xml"))
			return new TextAsset (new StreamReader (s).ReadToEnd ());
	}

	/// <summary>
	/// The parent is set before the object is recorded, so a child made here moves and hides with
	/// its parent from the start.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent.transform);
		made [name] = go;
		return go;
	}

	/// <summary>
	/// Every name must already be in made, or the lookup throws. Objects first appear there through
	/// Make or through Blank while a script is added, so Hide calls come after the Add calls.
	/// </summary>
	static void Hide (params string[] names)
	{
		Hidden.AddRange (names.Select (n => made [n]));
		foreach (string name in names)
			made [name].SetActive (false);
	}

	/// <summary>Puts the objects whose names start with one of the prefixes under a panel, so they show and hide
	/// with it.</summary>
	static void Into (string panel, params string[] prefixes)
	{
		// Matching is by name prefix, so array blanks named field plus index are all caught. For
		// example, "routeButtons" matches routeButtons0 through routeButtons27. The panel's own
		// key is skipped so that a panel whose name matches a prefix, such as "clocktxt", is not
		// put under itself.
		foreach (KeyValuePair<string, GameObject> item in made.ToList ())
			if (item.Key != panel && prefixes.Any (p => item.Key.StartsWith (p)))
				item.Value.transform.SetParent (made [panel].transform);
	}

	/// <summary>
	/// Game scripts are declared without a namespace, so a field typed as another script fails the
	/// namespace test and stays null. Only Unity objects and components count as art.
	/// </summary>
	static bool IsArt (Type t)
	{
		return t == typeof(GameObject) || t == typeof(AudioClip) || t == typeof(Sprite) || t == typeof(GUISkin) || t == typeof(Texture2D)
			|| (typeof(Component).IsAssignableFrom (t) && t.Namespace != null && t.Namespace.StartsWith ("UnityEngine"));
	}

	/// <summary>
	/// Assets are made new on each call and shared with nothing. Only the sprite keeps the field
	/// name.
	/// </summary>
	static object Blank (Type t, string name)
	{
		if (t == typeof(AudioClip) || t == typeof(GUISkin))
			return Activator.CreateInstance (t);
		if (t == typeof(Texture2D))
			return new Texture2D (1, 1);
		if (t == typeof(Sprite)) {
			Sprite sprite = Sprite.Create (new Texture2D (1, 1), new Rect (0, 0, 1, 1), Vector2.zero);
			sprite.name = name;
			return sprite;
		}
		// Anything living on a GameObject is shared by name. A "panel" GameObject field and a
		// "panel" Image field in two scripts both land on the one object "panel".
		GameObject go;
		if (!made.TryGetValue (name, out go))
			go = Make (name);
		if (t == typeof(GameObject))
			return go;
		if (typeof(Transform).IsAssignableFrom (t))
			return go.transform;
		// The type is known only at run time, so the generic GetComponent and AddComponent are
		// called through reflection. An existing component of that type is reused before a new one
		// is added.
		object c = typeof(GameObject).GetMethod ("GetComponent").MakeGenericMethod (t).Invoke (go, null);
		return c ?? typeof(GameObject).GetMethod ("AddComponent").MakeGenericMethod (t).Invoke (go, null);
	}

	/// <summary>Adds a script and fills its empty inspector references with blank art; empty arrays of art get
	/// arraySize entries. The fields named in leaveEmpty are ones that the scripts set while they run.</summary>
	static T Add<T> (GameObject go, int arraySize = 0, params string[] leaveEmpty) where T : Component, new()
	{
		T c = go.AddComponent<T> ();
		// The walk stops before MonoBehaviour and takes the declared fields of each class on the
		// way. Inherited fields such as countryTouch's marker are therefore filled for each pin
		// class.
		for (Type t = typeof(T); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				// Only fields the inspector would show are filled: public fields or those marked
				// SerializeField.
				if ((!f.IsPublic && f.GetCustomAttribute<SerializeField> () == null) || leaveEmpty.Contains (f.Name))
					continue;
				if (f.FieldType.IsArray && IsArt (f.FieldType.GetElementType ())) {
					// An array the script already created keeps its length, even zero. Only a null
					// array gets arraySize entries. Elements that are already set are kept.
					Array items = (Array)f.GetValue (c) ?? Array.CreateInstance (f.FieldType.GetElementType (), arraySize);
					for (int i = 0; i < items.Length; i++)
						items.SetValue (items.GetValue (i) ?? Blank (f.FieldType.GetElementType (), f.Name + i), i);
					f.SetValue (c, items);
				} else if (IsArt (f.FieldType) && f.GetValue (c) == null)
					f.SetValue (c, Blank (f.FieldType, f.Name));
			}
		return c;
	}

	static void Start ()
	{
		// A new table makes names from the previous scene unreachable, so every builder calls this
		// first.
		made = new Dictionary<string, GameObject> ();
		Hidden.Clear ();
	}

	/// <summary>The game's database object. The splash parses it; a scene started by name, with no database read
	/// earlier in this run, gets one parsed as the splash would have done.</summary>
	static DataBaseXML Database (bool parse)
	{
		DataBaseXML db = Add<DataBaseXML> (Make ("DataBase"));
		db.defaultXml = DatabaseText ();
		// One entry per route, in Routes order. The first reads "//Database/Strings/chinajapan".
		db.structToUse = Routes.Select (r => new DataBaseXML.PopUpStruct { xmlPathPattern = "//Database/Strings/" + r }).ToArray ();
		db.missionStruct = Enumerable.Range (1, 10).Select (n => new DataBaseXML.MissionStruct { xmlPathPattern = "//Database/Strings/Mission" + n }).ToArray ();
		if (parse)
			db.parseDefaultXML ();
		return db;
	}

	static void NeedDatabase ()
	{
		// A database made earlier in this run stays set, so entering map or colors again does not
		// parse a second copy.
		if (DataBaseXML.instance is null)
			Database (true);
	}

	static void Splash ()
	{
		Start ();
		// The splash scene gets the database unparsed.
		Database (false);
		Add<splash> (Make ("Main Camera"));
		Add<LoadingManager> (Make ("LoadingManager"));
	}

	static void MainMenu ()
	{
		Start ();
		Make ("FBName").AddComponent<Text> ();
		// Each alias is set before the scripts are added, so their txt, pic and Btn fields resolve
		// to FBName, FBPicture and LoginButton.
		made ["txt"] = made ["FBName"];
		Make ("FBPicture").AddComponent<Image> ();
		made ["pic"] = made ["FBPicture"];
		made ["Btn"] = Make ("LoginButton");
		Add<GetFBButton> (Make ("FBButton"));
		Add<GetFBStats> (Make ("FBStats"));
		Add<FBManager> (Make ("FBManager"));
		Add<LoadingManager> (Make ("LoadingManager"));
		Make ("PlayButton").AddComponent<Text> ().text = "Play";
	}

	static void Map ()
	{
		Start ();
		NeedDatabase ();
		GameObject cam = Make ("Main Camera");
		// A zero width keeps the route line invisible until a pin sets it to 0.1 on the second
		// tap.
		cam.AddComponent<LineRenderer> ().SetWidth (0f, 0f);
		// These fields are left empty because countryTouch sets origin, destenation and
		// lineRenderer while the map runs.
		mapLogic map = Add<mapLogic> (cam, 0, "origin", "destenation", "lineRenderer", "lines");
		map.CostArray = Routes.Select (r => new mapLogic.FlightCost { name = r }).ToArray ();
		routesScript routes = Add<routesScript> (cam, Routes.Length, "buttonChange");
		foreach (GameObject button in routes.routeButtons)
			button.AddComponent<Image> ();
		// "can" and "Skincan" exist by now only as blanks from the fields added above. Aliasing
		// them here makes later mapCanvas, mainCan and thisCanvas fields reach the same panels.
		made ["mapCanvas"] = made ["can"];
		made ["mainCan"] = made ["can"];
		made ["thisCanvas"] = made ["Skincan"];
		Add<storeScript> (cam);
		Add<mapTutorial> (cam).enabled = false;
		Add<TierManager> (cam);
		missionScript missions = Add<missionScript> (Make ("Missions"), 10);
		// These ten values match the arraySize of 10 given to missionScript.
		missions.CoolDownTimeAdd = new[] { 60, 90, 120, 120, 180, 180, 240, 240, 300, 360 };
		Add<skinsCanvas> (made ["Skincan"]);
		Make ("popup1");
		for (int i = 0; i < 3; i++)
			made ["popUp1Windows" + i] = Make ("popUp1Window" + (i + 1), made ["popup1"]);
		Add<FirstMissionUnlock> (Make ("FirstMission"), 3);
		foreach (Tuple<string, Type, Vector3> pin in Pins) {
			GameObject go = Make (pin.Item1);
			go.transform.position = pin.Item3;
			// This alias is reset for each pin before its script is added. Each pin's marker field
			// thus gets its own child, such as "ny marker", and not one shared blank.
			made ["marker"] = Make (pin.Item1 + " marker", go);
			// The pin type is known only from the tuple, so Add is called through reflection with
			// an empty leaveEmpty list.
			typeof(Scenes).GetMethod ("Add", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod (pin.Item2).Invoke (null, new object[] { go, 0, new string[0] });
			Hide (pin.Item1 + " marker");
		}
		Into ("routecan", "routeButtons", "costTexts");
		Into ("missionCan", "lockedIcons", "houreToUnlockTexts", "CoolDownTexts", "priceTexts", "timeText");
		Into ("bonusPanel", "winBonusTxt", "collect");
		PriceTags ();
		Into ("Skincan", "Blue", "Red", "Green", "Royal", "Black", "redmoney", "greenmoney", "royalmoney", "blackmoney", "moneyTxt");
		Into ("can", "City1", "City2", "clocktxt", "moneytxt", "FlightCostText", "instractions", "dailyBonusTxt", "bonusImage", "notif");
		Add<RewardVideoManager> (Make ("_VM"));
		Add<Prime31IAPManager> (Make ("IAP"));
		Add<LoadingManager> (Make ("LoadingManager"));
		Hide ("routecan", "Objcan", "Skincan", "storeCanvas", "instractions", "bonusPanel", "NoMoneyPanel", "missionCan", "loading",
			"panel", "popup1", "popUp1Window2", "popUp1Window3", "notifImage", "pilotGoodLuck", "energy1", "energy2", "energy3",
			"energy4", "energy5", "energy6", "fingers0", "fingers1", "fingers2");
		for (int i = 0; i < 10; i++)
			Hide ("CoolDownTexts" + i);
	}

	static void Colors ()
	{
		Start ();
		NeedDatabase ();
		Add<skinsCanvas> (Make ("Skins"));
		PriceTags ();
	}

	/// <summary>Each skin's price text under its price tag, so that it hides with the tag of a bought skin.</summary>
	static void PriceTags ()
	{
		Into ("redmoney", "redMoneyText");
		Into ("greenmoney", "greenMoneyText");
		Into ("royalmoney", "royalMoneyText");
		Into ("blackmoney", "fenvodorMoneyText");
	}

	/// <summary>Every flight level: the plane "Cube" with the camera as its child, the flight logic on the camera.</summary>
	static void Flight (string level)
	{
		Start ();
		GameObject cube = Make ("Cube");
		// This starts the plane on the ground, since plane treats y equal to finalhight as the
		// ground.
		cube.transform.position = new Vector3 (0, PlayerPrefs.GetFloat ("finalhight", 0));
		made ["plane"] = cube;
		cube.AddComponent<AudioSource> ();
		cube.AddComponent<Rigidbody> ();
		cube.AddComponent<ConstantForce> ();
		// myRigidbody is left empty because plane.Start takes it from the Rigidbody on this
		// object. A blank would sit on an unrelated object.
		Add<plane> (cube, 0, "myRigidbody");
		// The camera is a child of the plane, so it follows the plane at this offset. It keeps the
		// name "Main Camera" because plane.Start finds turbS by that name.
		GameObject cam = Make ("Main Camera", cube);
		cam.transform.localPosition = new Vector3 (5, 2, -10);
		cam.AddComponent<AudioSource> ().enabled = false;
		made ["birds"] = Host.Asset ("birds");
		made ["turb1"] = Host.Asset ("turbulence");
		Add<logicS> (cam, 5, "planeScript", "objScript");
		Add<objLogic> (cam);
		Add<timeControll> (cam);
		// turb is left empty because plane reads turbS.turb and hits only a placed, non-null
		// turbulence.
		Add<turbS> (cam, 0, "turb");
		Make ("source").AddComponent<AudioSource> ();
		Make ("ATC").AddComponent<AudioSource> ();
		Add<ATCController> (made ["ATC"]);
		Add<backgrounds> (Make ("backgrounds"));
		Make ("speedNeedleRotate");
		Add<speed> (Make ("speedometer"));
		Add<up> (Make ("throttleUp")).ready = true;
		made ["throttleUp"].AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, 100, 100);
		Add<SickExplenationManager> (Make ("SickExplenation"));
		Add<turb> (Make ("turbulenceAnimation"));
		Make ("animated").AddComponent<Animator> ();
		Add<stopAnyAnim> (made ["animated"]);
		Add<RewardVideoManager> (Make ("_VM"));
		Add<LeaderboardManager> (Make ("_LEADER"));
		Into ("finishcan", "objmoneytxt", "passmoneytxt", "totalmoneytxt", "objtxt", "passtxt", "clocktxt", "texts");
		Into ("pausecan", "pauseobj");
		Into ("continueCan", "MymoneyTxt", "ContinueMoneyTxt", "videoButton");
		Into ("redPanel", "RedstatusTxt");
		Into ("greenPanel", "GreenstatusTxt");
		Into ("flycan", "happytxt", "sicktxt", "deadtxt", "objectivetxt", "objectivecash", "redPanel", "greenPanel");
		Into ("panel", "messegeTxt");
		Into ("box", "boxTxt");
		// Only the tutorial takeoff level gets the object that moves to the next tutorial step.
		if (level == "tutorialTakeoff")
			Add<ActivateNextTutorialScript> (Make ("TutorialEnd"));
		Hide ("finishcan", "pausecan", "continueCan", "redPanel", "greenPanel", "micbutton1", "micbutton2", "firebutton", "fire1", "fire2",
			"fireon", "foodon", "retry", "rain", "panel", "box", "var1", "var2", "var3", "var4", "var5", "texts0", "texts1", "texts2",
			"texts3", "texts4");
	}

	static void Airline ()
	{
		Start ();
		// With an arraySize of 6, every art array of BuildingViewManager gets six blanks.
		Add<BuildingViewManager> (Make ("BuildingView"), 6);
		foreach (string name in new[] { "academyTimerText", "hangarTimerText", "comunicationTimerText", "terminalTimerText", "runwayTimerText" })
			Hide (name);
		AirlineDataBase db = Add<AirlineDataBase> (Make ("AirlineDataBase"));
		db.defaultXml = DatabaseText ();
		// Cost, time and speed-up arrays are made zero-filled with five entries per building, one
		// for each upgrade level read from the XML.
		db.structToUse = new[] { "ACADEMY", "HANGAR", "COMUNICATION", "TERMINAL", "RUNWAY" }.Select (n => new AirlineDataBase.BuildingDataStruct {
			xmlPathPattern = "//Database/Strings/" + n, upgradeCosts = new int[5], upgradeTimes = new int[5], speedUpCosts = new int[5]
		}).ToArray ();
		db.pilotsStructToUse = new AirlineDataBase.PilotsDataStruct { minPrices = new int[5], maxPrices = new int[5] };
		// Ten destinations are made from the enum values 0 to 9, each with a flight time of 0.
		db.flightTimesStructToUse = Enumerable.Range (0, 10).Select (i => new AirlineDataBase.FlightTimeDataStruct ((BuildingComunication.DESTINATION_ENUM)i, 0)).ToArray ();
		Add<BuildingModelManager> (Make ("Buildings"));
		Add<TransportPlanesManager> (Make ("TransportPlanes"));
		Add<AirlineFlightPlanner> (Make ("FlightPlanner"));
	}
}
