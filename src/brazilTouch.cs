using UnityEngine;

/// <summary>
/// Map pin of Brazil, on the object "rio". Its route key is "brazil".
/// </summary>
public class brazilTouch : countryTouch {

	public static brazilTouch instance;

	void Awake (){
		instance = this;
		country = "brazil";
	}
}
