using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The box that tells why passengers got sick. logicS opens it with a reason and keeps one flag
/// per reason so a reason opens it only once.
/// </summary>
public class SickExplenationManager : MonoBehaviour {

	public static SickExplenationManager instance;
	public GameObject box;
	public Text boxTxt;

	public bool FoodBoxOpen;
	public bool LowBoxOpen;
	public bool GearsBoxOpen;
	public bool DiveBoxOpen;

	void Awake () {
		instance = this;
	}

	public void StartBox (string text) {
		box.SetActive(true);
		boxTxt.text = text;
	}

	public void StopBox () {
		box.SetActive(false);
	}
}
