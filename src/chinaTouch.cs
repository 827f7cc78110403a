using UnityEngine;

/// <summary>
/// Map pin of China, on the object "china". Its route key is "china".
/// </summary>
public class chinaTouch : countryTouch {

	public static chinaTouch instance;

	void Awake (){
		instance = this;
		country = "china";
	}
}
