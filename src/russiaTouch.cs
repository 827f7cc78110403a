using UnityEngine;

/// <summary>
/// Map pin of Russia, on the object "russia". Its route key is "russia".
/// </summary>
public class russiaTouch : countryTouch {

	public static russiaTouch instance;

	void Awake (){
		instance = this;
		country = "russia";
	}
}
