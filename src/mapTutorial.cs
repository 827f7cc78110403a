using UnityEngine;

/// <summary>
/// First-visit guide of the map. mapLogic enables it while "maptutorial" is 0; it shows its panel
/// until the player is done.
/// </summary>
public class mapTutorial : MonoBehaviour {

	public GameObject panel;

	void OnEnable (){
		panel.SetActive (true);
	}

	public void done (){
		PlayerPrefs.SetInt ("maptutorial", 1);
		mapLogic.instance.tutorialFinish = true;
		panel.SetActive (false);
		enabled = false;
	}
}
