using UnityEngine;

/// <summary>
/// Map pin of France, on the object "paris". Its route key is "france".
/// </summary>
public class franceTouch : countryTouch {

	public static franceTouch instance;

	void Awake (){
		instance = this;
		country = "france";
	}
}
