// Stands in for the Prime31 in-app billing manager. A plain stand-in: every purchase answers unpaid.
using UnityEngine;

/// <summary>
/// Logs each purchase request as unpaid; nothing is unlocked.
/// </summary>
public class Prime31IAPManager : MonoBehaviour {

	public static Prime31IAPManager instance;

	void Awake ()
	{
		instance = this;
	}

	public void StartPurcahse (string id)
	{
		Debug.Log ("billing: purchase of " + id + " unpaid");
	}
}
