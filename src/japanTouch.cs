using UnityEngine;

/// <summary>
/// Map pin of Japan, on the object "tokyo". Its route key is "japan".
/// </summary>
public class japanTouch : countryTouch {

	public static japanTouch instance;

	void Awake (){
		instance = this;
		country = "japan";
	}
}
