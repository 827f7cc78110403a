/*
 * One flight, saved in PlayerPrefs under keys built from "flightIndex" plus its index. The
 * one-argument constructor reloads a saved flight and fills in defaults for missing keys. The full
 * constructor copies the pilot and plane details, saves them, marks the flight active and sets its
 * arrival time to now plus its duration in minutes. It then tells the plane manager that the plane
 * is busy. FinishFlight marks the flight inactive and frees the plane.
 */
using UnityEngine;
using System;

public class FlightBase : MonoBehaviour
{

	public const string FLIGHT_PLANE_INDEX = "flightPlaneIndex";

	private int flightIndex;
	private string destination;
	private int time;
	private int pilotRank;
	private string pilotName;
	private int passengersNum;
	private int planeIndex;
	private DateTime ETA;

	public FlightBase (int index)
	{
		flightIndex = index;

		// A missing ETA defaults to now, so an unsaved flight reads as due at once.
		long tempETA = Convert.ToInt64 (PlayerPrefs.GetString ("flightIndex" + flightIndex + "flightETA", DateTime.Now.ToBinary ().ToString ()));
		ETA = DateTime.FromBinary (tempETA);

		destination = PlayerPrefs.GetString ("flightIndex" + flightIndex + "flightDestination", "");
		time = PlayerPrefs.GetInt ("flightIndex" + flightIndex + "flightTotalTime", 0);
		pilotRank = PlayerPrefs.GetInt ("flightIndex" + flightIndex + "flightPilotRank", 1);
		pilotName = PlayerPrefs.GetString ("flightIndex" + flightIndex + "flightPilotName", "Jhon");
		passengersNum = PlayerPrefs.GetInt ("flightIndex" + flightIndex + "flightPassengersNum", 1);
		planeIndex = PlayerPrefs.GetInt ("flightIndex" + flightIndex + FLIGHT_PLANE_INDEX, 0);
	}

	public FlightBase (int index, string des, int t, PilotBase p, TransportPlane tp, int planeI)
	{
		flightIndex = index;
		destination = des;
		time = t;
		pilotRank = p.GetPilotRank ();
		pilotName = p.GetPilotName ();
		passengersNum = tp.GetPassengersNumber ();
		planeIndex = planeI;
		// Saving happens at creation, so a later one-argument constructor with the same index
		// reloads these values.
		SetNewFlight ();
	}

	private void SetNewFlight ()
	{
		SetFlightActive ();
		SetFlightETA ();
		PlayerPrefs.SetString ("flightIndex" + flightIndex + "flightPilotName", pilotName);
		PlayerPrefs.SetString ("flightIndex" + flightIndex + "flightDestination", destination);
		PlayerPrefs.SetInt ("flightIndex" + flightIndex + "flightPilotRank", pilotRank);
		PlayerPrefs.SetInt ("flightIndex" + flightIndex + "flightTotalTime", time);
		PlayerPrefs.SetInt ("flightIndex" + flightIndex + "flightPassengersNum", passengersNum);
		PlayerPrefs.SetInt ("flightIndex" + flightIndex + FLIGHT_PLANE_INDEX, planeIndex);
		// Reserves the plane by index; FinishFlight releases the same index.
		TransportPlanesManager.instance.PlaneAtIndexNotAvailable (planeIndex);
	}

	private void SetFlightETA ()
	{
		DateTime newETA = DateTime.Now;
		// Example: time 90 gives an ETA ninety minutes from now.
		newETA = newETA.AddMinutes (time);
		PlayerPrefs.SetString ("flightIndex" + flightIndex + "flightETA", newETA.ToBinary ().ToString ());
		ETA = newETA;
	}

	public void FinishFlight ()
	{
		// Writes the same key as SetFlightInactive, then frees the plane.
		PlayerPrefs.SetInt ("flightIndex" + flightIndex + "flightActive", 0);
		TransportPlanesManager.instance.PlaneAtIndexNowAvailable (planeIndex);
	}

	private void SetFlightInactive ()
	{
		PlayerPrefs.SetInt ("flightIndex" + flightIndex + "flightActive", 0);
	}

	private void SetFlightActive ()
	{
		PlayerPrefs.SetInt ("flightIndex" + flightIndex + "flightActive", 1);
	}

	public int GetFlightIndex ()
	{
		return flightIndex;
	}

	public int GetPlaneIndex ()
	{
		return planeIndex;
	}

	public DateTime GetFlightETA ()
	{
		return ETA;
	}
}
