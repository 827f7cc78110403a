// Stands in for the ad service's RewardVideoManager. A plain stand-in: no ad is ever served and nothing is granted.
using UnityEngine;

/// <summary>
/// Sits on "_VM". Every ad request is logged as unavailable.
/// </summary>
public class RewardVideoManager : MonoBehaviour {

	public static RewardVideoManager instance;

	void Awake ()
	{
		instance = this;
	}

	public void ShowVideo ()
	{
		Debug.Log ("ads: no rewarded video available");
	}

	public void ShowIntersAD ()
	{
		Debug.Log ("ads: no interstitial available");
	}
}
