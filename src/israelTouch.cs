using UnityEngine;

/// <summary>
/// Map pin of Israel, on the object "israel". Its route key is "israel".
/// </summary>
public class israelTouch : countryTouch {

	public static israelTouch instance;

	void Awake (){
		instance = this;
		country = "israel";
	}
}
