using UnityEngine;

/// <summary>
/// Starts scene loads for the splash and map screens.
/// </summary>
public class LoadingManager : MonoBehaviour {

	public static LoadingManager instance;

	void Awake (){
		instance = this;
	}

	public void StartLoad (string level){
		Application.LoadLevelAsync (level);
	}
}
