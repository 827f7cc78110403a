using UnityEngine;

/// <summary>
/// Keeps the airline's plane slots. Plane i's availability is saved in PlayerPrefs under
/// "planeAvailable" + i: 1 while the plane is free, 0 while it is out on a flight.
/// </summary>
public class TransportPlanesManager : MonoBehaviour
{
	public static TransportPlanesManager instance;

	private const string PLANE_SLOTS = "currentPlaneSpots";
	private const string PLANE_AVAILABLE = "planeAvailable";

	private int planeSlots;

	void Awake ()
	{
		instance = this;
		planeSlots = PlayerPrefs.GetInt (PLANE_SLOTS, 0);
	}

	/// <summary>
	/// Adds n to the slot count read from "currentPlaneSpots" at Awake. The caller saves the raised
	/// count itself, as BuildingHangar does.
	/// </summary>
	public void AddPlaneSlots (int n)
	{
		planeSlots += n;
	}

	public void PlaneAtIndexNotAvailable (int i)
	{
		PlayerPrefs.SetInt (PLANE_AVAILABLE + i, 0);
	}

	public void PlaneAtIndexNowAvailable (int i)
	{
		PlayerPrefs.SetInt (PLANE_AVAILABLE + i, 1);
	}
}
