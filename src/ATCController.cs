using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Air traffic control messages. logicS writes messege, naming the flight by flightNum, and
/// shows it.
/// </summary>
public class ATCController : MonoBehaviour {

	public static ATCController instance;
	public GameObject panel;
	public Text messegeTxt;

	public string messege;
	public string flightNum;

	void Awake () {
		instance = this;
	}

	void Start () {
		flightNum = Random.Range(100, 1000).ToString();
	}

	public void ShowMessege () {
		panel.SetActive(true);
		messegeTxt.text = messege;
	}
}
