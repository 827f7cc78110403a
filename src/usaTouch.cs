using UnityEngine;

/// <summary>
/// Map pin of the United States, on the object "ny". Its route key is "usa".
/// </summary>
public class usaTouch : countryTouch {

	public static usaTouch instance;

	void Awake (){
		instance = this;
		country = "usa";
	}
}
