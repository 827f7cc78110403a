using UnityEngine;

/// <summary>
/// Raises the player's tier as flight hours grow and gives the periodic bonus of that tier.
/// </summary>
public class TierManager : MonoBehaviour {

	public static TierManager instance;

	void Awake (){
		instance = this;
	}

	/// <summary>
	/// Tier t is reached once "time" is at least tierTime[t-1]. The stored tier is only raised,
	/// never lowered.
	/// </summary>
	void Start (){
		for (int t = 1; t <= DataBaseXML.instance.tierTime.Length; t++) {
			if (PlayerPrefs.GetFloat ("time", 0) >= DataBaseXML.instance.tierTime [t - 1] && t > PlayerPrefs.GetInt ("tier", 1)) {
				PlayerPrefs.SetInt ("tier", t);
			}
		}
	}

	public int GetBonusReward (){
		return DataBaseXML.instance.bonusAmounts [PlayerPrefs.GetInt ("tier", 1) - 1];
	}
}
