/*
 * When didfirst is not 1, saved flight time has reached missionScript.instance.MISSION1TIME and
 * israeldubai is 1, Start shows the finger markers, locks the listed buttons and opens popup1.
 * NextSection and BackSection then page through popup1's windows.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FirstMissionUnlock : MonoBehaviour
{
	public GameObject[] fingers;
	public Button[] buttons;

	[SerializeField] GameObject popup1;

	[SerializeField] GameObject[] popUp1Windows;

	int currentWindow;

	void Start ()
	{
		if (PlayerPrefs.GetInt ("didfirst", 0) != 1 && PlayerPrefs.GetFloat ("time", 0) >= missionScript.instance.MISSION1TIME && 
			PlayerPrefs.GetInt ("israeldubai", 0) == 1) {
			foreach (GameObject go in fingers) {
				go.SetActive (true);
			}
			foreach (Button b in buttons) {
				b.interactable = false;
			}
			popup1.SetActive (true);
		}
	}

	public void NextSection (GameObject next)
	{
		// The window hidden is picked by currentWindow, not by next, so next must be the window at
		// the new index or the two drift apart.
		popUp1Windows [currentWindow].SetActive (false);
		currentWindow++;
		next.SetActive (true);
	}

	public void BackSection (GameObject next)
	{
		popUp1Windows [currentWindow].SetActive (false);
		currentWindow--;
		next.SetActive (true);
	}

	public void Done (GameObject popup)
	{
		Debug.Log ("done");
		popup.SetActive (false);
	}
}
