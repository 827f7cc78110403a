// The airline scene (database, buildings, upgrades), airline flights and the animation events.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AirlineTests
{
	static readonly string[] Names = { "ACADEMY", "HANGAR", "COMUNICATION", "TERMINAL", "RUNWAY" };
	static readonly string[] Fields = { "academyBuilding", "hangarBuilding", "comunicationBuilding", "terminalBuilding", "runwayBuilding" };

	/// <summary>The airline scene started by name after the given PlayerPrefs, run one frame (Start builds the buildings).</summary>
	static BuildingModelManager Airline (params object[] prefs)
	{
		Play.Start ("airline", prefs);
		Host.Frame ();
		return Play.Get<BuildingModelManager> ("Buildings");
	}

	/// <summary>The scene loaded again, PlayerPrefs kept, as a new session of the game.</summary>
	static BuildingModelManager Restart ()
	{
		Host.Load ("airline");
		Host.Frame ();
		return Play.Get<BuildingModelManager> ("Buildings");
	}

	static bool Upgrade (string building)
	{
		return (bool)Host.Click (Play.Object ("Buildings"), "BuildingModelManager." + building + ".UpgradeBuilding");
	}

	/// <summary>Minutes from now to the end date that the upgrade saved.</summary>
	static double SavedMinutes (string name)
	{
		return (DateTime.FromBinary (long.Parse (PlayerPrefs.GetString (name + "upgradeDate"))) - DateTime.Now).TotalMinutes;
	}

	static string Past ()
	{
		return DateTime.Now.AddSeconds (-1).ToBinary ().ToString ();
	}

	/// <summary>The running timer's end moved into the past; the manager's next frame finishes it.</summary>
	static void EndTimer (BuildingBase building)
	{
		typeof(BuildingBase).GetField ("upgradeDate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (building, DateTime.Now.AddSeconds (-1));
	}

	/// <summary>The scene parses the database and builds the five buildings with its prices and times; an
	/// upgrade with enough money runs its timer, whose end raises the level and adds the hangar's plane slots.</summary>
	[Fact]
	public void AirlineSceneBuildsBuildingsAndAnUpgradeRaisesTheLevel ()
	{
		BuildingModelManager manager = Airline ();
		Assert.Equal (Names, AirlineDataBase.instance.structToUse.Select (s => s.name));
		Assert.True (AirlineDataBase.instance.structToUse.All (s => s.upgradeTimes [4] == 60 && s.speedUpCosts [4] == 200));
		int[] costs = { 1000, 2000, 1500, 2500, 3000 };
		for (int i = 0; i < 5; i++) {
			PlayerPrefs.SetInt ("money", costs [i]);
			Assert.False (Upgrade (Fields [i]));
			PlayerPrefs.SetInt ("money", costs [i] + 1);
			Assert.True (Upgrade (Fields [i]));
			Assert.InRange (SavedMinutes (Names [i]), 0.9, 1.0);
			Assert.Equal (1, PlayerPrefs.GetInt (Names [i] + "underConstruction"));
		}
		BuildingViewManager view = BuildingViewManager.instance;
		Assert.True (view.hangarTimerText.gameObject.activeSelf);
		Assert.Same (view.hangarUnderConstruction, view.hangarBuldingImage.sprite);
		Assert.Matches ("^00:0[01]:[0-5][0-9]$", view.hangarTimerText.text);

		EndTimer (manager.hangarBuilding);
		Host.Frame ();
		Assert.Equal (1, manager.hangarBuilding.GetBuildingLevel ());
		Assert.Equal (1, PlayerPrefs.GetInt ("HANGARbuildingLevel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("HANGARunderConstruction"));
		Assert.Same (view.hangarBuldingSptires [1], view.hangarBuldingImage.sprite);
		Assert.False (view.hangarTimerText.gameObject.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("currentPlaneSpots"));
		Assert.Equal (0, manager.academyBuilding.GetBuildingLevel ());
		Play.NoErrors ();
	}

	/// <summary>An upgrade is refused while one runs and without the money for the building's present level; the
	/// next level's upgrade costs and lasts as the database's entry for that level says.</summary>
	[Fact]
	public void UpgradeIsRefusedWhileOneRunsOrWithoutTheLevelsPrice ()
	{
		BuildingModelManager manager = Airline ("money", 100000);
		Assert.True (Upgrade ("hangarBuilding"));
		string date = PlayerPrefs.GetString ("HANGARupgradeDate");
		Assert.False (Upgrade ("hangarBuilding"));
		Assert.Equal (date, PlayerPrefs.GetString ("HANGARupgradeDate"));

		EndTimer (manager.hangarBuilding);
		Host.Frame ();
		Assert.Equal (1, manager.hangarBuilding.GetBuildingLevel ());
		PlayerPrefs.SetInt ("money", 6000);
		Assert.False (Upgrade ("hangarBuilding"));
		Assert.Equal (0, PlayerPrefs.GetInt ("HANGARunderConstruction"));
		PlayerPrefs.SetInt ("money", 6001);
		Assert.True (Upgrade ("hangarBuilding"));
		Assert.InRange (SavedMinutes ("HANGAR"), 4.9, 5.0);
		Play.NoErrors ();
	}

	/// <summary>Each finished hangar upgrade adds two plane slots; the communication building's destinations follow
	/// its level, and a finished upgrade unlocks the new ones at once.</summary>
	[Fact]
	public void FinishedUpgradesAddPlaneSlotsAndDestinations ()
	{
		BuildingModelManager manager = Airline ("money", 100000, "currentPlaneSpots", 2, "HANGARbuildingLevel", 1);
		Assert.False (manager.comunicationBuilding.IsDestinationValid (BuildingComunication.DESTINATION_ENUM.DUBAI));
		Assert.True (Upgrade ("hangarBuilding"));
		Assert.True (Upgrade ("comunicationBuilding"));
		EndTimer (manager.hangarBuilding);
		EndTimer (manager.comunicationBuilding);
		Host.Frame ();
		Assert.Equal (2, manager.hangarBuilding.GetBuildingLevel ());
		Assert.Equal (4, PlayerPrefs.GetInt ("currentPlaneSpots"));
		Assert.True (manager.comunicationBuilding.IsDestinationValid (BuildingComunication.DESTINATION_ENUM.DUBAI));
		Play.NoErrors ();
	}

	/// <summary>An upgrade saved before a restart resumes after it: still running while its date lies ahead, finished
	/// (level raised, its effect once) when the date has passed.</summary>
	[Fact]
	public void SavedUpgradeResumesAfterARestart ()
	{
		Airline ("money", 100000);
		Assert.True (Upgrade ("hangarBuilding"));

		BuildingModelManager manager = Restart ();
		BuildingViewManager view = BuildingViewManager.instance;
		Assert.Equal (0, manager.hangarBuilding.GetBuildingLevel ());
		Assert.True (view.hangarTimerText.gameObject.activeSelf);
		Assert.Same (view.hangarUnderConstruction, view.hangarBuldingImage.sprite);
		Assert.False (Upgrade ("hangarBuilding"));
		Host.Frames (3);
		Assert.Equal (0, manager.hangarBuilding.GetBuildingLevel ());

		PlayerPrefs.SetString ("HANGARupgradeDate", Past ());
		manager = Restart ();
		view = BuildingViewManager.instance;
		Assert.Equal (1, manager.hangarBuilding.GetBuildingLevel ());
		Assert.Same (view.hangarBuldingSptires [1], view.hangarBuldingImage.sprite);
		Assert.False (view.hangarTimerText.gameObject.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("HANGARunderConstruction"));
		Assert.Equal (2, PlayerPrefs.GetInt ("currentPlaneSpots"));
		Play.NoErrors ();
	}

	/// <summary>A communication upgrade that ended while the game was closed finishes at the next start, and the
	/// buildings after it are still built.</summary>
	[Fact]
	public void SavedComunicationUpgradeFinishesAtTheNextStart ()
	{
		BuildingModelManager manager = Airline ("COMUNICATIONunderConstruction", 1, "COMUNICATIONupgradeDate", Past ());
		Assert.Equal (1, manager.comunicationBuilding.GetBuildingLevel ());
		Assert.True (manager.comunicationBuilding.IsDestinationValid (BuildingComunication.DESTINATION_ENUM.DUBAI));
		Assert.NotNull (manager.terminalBuilding);
		Assert.NotNull (manager.runwayBuilding);
		Play.NoErrors ();
	}

	/// <summary>A new flight is saved and takes its plane out of service; one restored from PlayerPrefs keeps
	/// its values; FinishFlight frees the plane.</summary>
	[Fact]
	public void FlightIsSavedRestoredAndFinished ()
	{
		Airline ("planeAvailable2", 1, "planeAvailable3", 1);
		PilotBase pilot = new PilotBase (new NameGenerator ().GenerateName (), null);
		FlightBase flight = new FlightBase (4, "DUBAI", 45, pilot, new TransportPlane (180), 2);
		Assert.Equal (0, PlayerPrefs.GetInt ("planeAvailable2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("planeAvailable3"));
		Assert.Equal (1, PlayerPrefs.GetInt ("flightIndex4flightActive"));
		Assert.Equal (pilot.GetPilotName (), PlayerPrefs.GetString ("flightIndex4flightPilotName"));
		Assert.Equal ("DUBAI", PlayerPrefs.GetString ("flightIndex4flightDestination"));
		Assert.Equal (new[] { 1, 45, 180 }, new[] { "PilotRank", "TotalTime", "PassengersNum" }.Select (k => PlayerPrefs.GetInt ("flightIndex4flight" + k)));
		Assert.InRange ((flight.GetFlightETA () - DateTime.Now).TotalMinutes, 44.9, 45.0);

		Restart ();
		FlightBase restored = new FlightBase (4);
		Assert.Equal (4, restored.GetFlightIndex ());
		Assert.Equal (2, restored.GetPlaneIndex ());
		Assert.Equal (flight.GetFlightETA (), restored.GetFlightETA ());
		foreach (string f in new[] { "destination", "time", "pilotRank", "pilotName", "passengersNum" }) {
			FieldInfo field = typeof(FlightBase).GetField (f, BindingFlags.Instance | BindingFlags.NonPublic);
			Assert.Equal (field.GetValue (flight), field.GetValue (restored));
		}
		restored.FinishFlight ();
		Assert.Equal (1, PlayerPrefs.GetInt ("planeAvailable2"));
		Assert.Equal (0, PlayerPrefs.GetInt ("flightIndex4flightActive"));
		Play.NoErrors ();
	}

	/// <summary>The animation events turb.pos1..pos5 show one turbulence picture at a time in a loop;
	/// stopAnyAnim.pos1 stops its object's Animator.</summary>
	[Fact]
	public void AnimationEventsCycleTurbulenceAndStopTheAnimator ()
	{
		Play.Start ("china - japan");
		Host.Frame ();
		GameObject anim = Play.Object ("turbulenceAnimation");
		for (int step = 0; step < 6; step++) {
			int shown = step % 5 + 1;
			Host.Click (anim, "turb.pos" + shown);
			for (int v = 1; v <= 5; v++)
				Assert.True ((v == shown) == Play.Object ("var" + v).activeSelf, "pos" + shown + " var" + v);
		}
		Animator animator = Play.Get<Animator> ("animated");
		Assert.True (animator.enabled);
		Host.Click (Play.Object ("animated"), "stopAnyAnim.pos1");
		Assert.False (animator.enabled);
		Play.NoErrors ();
	}
}
