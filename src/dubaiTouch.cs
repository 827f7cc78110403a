using UnityEngine;

/// <summary>
/// Map pin of Dubai, on the object "dubai". Its route key is "dubai".
/// </summary>
public class dubaiTouch : countryTouch {

	public static dubaiTouch instance;

	void Awake (){
		instance = this;
		country = "dubai";
	}
}
