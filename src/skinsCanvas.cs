/*
 * Runs the skin shop. Prices come from DataBaseXML.instance.skinsAmounts, and the balance, unlock
 * flags and chosen colour live in PlayerPrefs under money, the per-colour unlock keys and color.
 * On a paid skin, the first tap buys it if it is locked and affordable, and only a later tap
 * selects it. Blue is free and can be selected at any time. When the colour changes,
 * arrangeButtons disables the chosen skin's button and enables the others, and each paid buy or
 * select sends an analytics event. done hands control back to the map canvas.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class skinsCanvas : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake so other scripts can reach the shop; a later instance replaces it.
	/// </summary>
	public static skinsCanvas instance;

	public GameObject thisCanvas;
	public GameObject mapCanvas;
	public AudioClip click;
	/// <summary>
	/// redmoney, greenmoney, royalmoney and blackmoney are hidden once the matching skin is
	/// unlocked, both in Start and in each buy branch.
	/// </summary>
	public GameObject redmoney;
	public GameObject greenmoney;
	public GameObject royalmoney;
	public GameObject blackmoney;
	public Button Blue;
	public Button Red;
	public Button Green;
	public Button Royal;
	public Button Black;
	public Text moneyTxt;
	public Text redMoneyText;
	public Text greenMoneyText;
	public Text fenvodorMoneyText;
	public Text royalMoneyText;
	/// <summary>
	/// Played instead of click when a paid skin is neither unlocked nor affordable.
	/// </summary>
	public AudioClip noSound;

	/// <summary>
	/// Awake runs before any Start in the scene, so Start methods elsewhere can already use
	/// instance.
	/// </summary>
	void Awake (){
		instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		// Price slots: 0 is red, 1 is green, 2 is shown in fenvodorMoneyText and charged by
		// black(), 3 is royal. Below one million a price shows with group separators, e.g. 250000
		// gives "250,000$". From one million up it shows in millions with an "M$" suffix.
		if (DataBaseXML.instance.skinsAmounts [0] < 1000000) {
			redMoneyText.text = string.Format ("{0:#,###0}", DataBaseXML.instance.skinsAmounts [0])+"$";
		} else {
			// Dividing by 1000000f and formatting with "f1" keeps one decimal, so 2400000 shows as
			// "2.4M$".
			redMoneyText.text = ((DataBaseXML.instance.skinsAmounts [0] / 1000000f).ToString ("f1"))+"M$";
		}

		if (DataBaseXML.instance.skinsAmounts [1] < 1000000) {
			greenMoneyText.text = string.Format ("{0:#,###0}", DataBaseXML.instance.skinsAmounts [1])+"$";
		} else {
			greenMoneyText.text = ((DataBaseXML.instance.skinsAmounts [1] / 1000000f).ToString ("f1"))+"M$";
		}

		if (DataBaseXML.instance.skinsAmounts [2] < 1000000) {
			fenvodorMoneyText.text = string.Format ("{0:#,###0}", DataBaseXML.instance.skinsAmounts [2])+"$";
		} else {
			fenvodorMoneyText.text = ((DataBaseXML.instance.skinsAmounts [2] / 1000000f).ToString ("f1"))+"M$";
		}

		if (DataBaseXML.instance.skinsAmounts [3] < 1000000) {
			royalMoneyText.text =  string.Format ("{0:#,###0}", DataBaseXML.instance.skinsAmounts [3])+"$";
		} else {
			royalMoneyText.text = ((DataBaseXML.instance.skinsAmounts [3] / 1000000f).ToString ("f1"))+"M$";
		}

		// Only the chosen skin's button is disabled here, and the others keep their Inspector
		// state, unlike arrangeButtons, which sets all five. A stored colour that matches none of
		// the five names disables no button.
		if (PlayerPrefs.GetString ("color", "blue") == "blue") {
			Blue.interactable = false;
		} else if (PlayerPrefs.GetString ("color", "blue") == "red") {
			Red.interactable = false;
		} else if (PlayerPrefs.GetString ("color", "blue") == "green") {
			Green.interactable = false;
		} else if (PlayerPrefs.GetString ("color", "blue") == "royal") {
			Royal.interactable = false;
		} else if (PlayerPrefs.GetString ("color", "blue") == "black") {
			Black.interactable = false;
		}

		// On later loads, bought skins lose their money object here; during this session, the buy
		// branch hides it.
		if (PlayerPrefs.GetInt ("redunlock", 0) == 1) {
			redmoney.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("greenunlock", 0) == 1) {
			greenmoney.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("royalunlock", 0) == 1) {
			royalmoney.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("blackunlock", 0) == 1) {
			blackmoney.SetActive (false);
		}

	}



	/// <summary>
	/// Reads the stored colour, disables that one button and enables the other four, so the
	/// disabled button marks the current skin. An unknown colour string changes nothing.
	/// </summary>
	void arrangeButtons (){
		if (PlayerPrefs.GetString ("color", "blue") == "blue") {
			Blue.interactable = false;
			Red.interactable = true;
			Green.interactable = true;
			Royal.interactable = true;
			Black.interactable = true;
		}
		if (PlayerPrefs.GetString ("color", "blue") == "red") {
			Red.interactable = false;
			Blue.interactable = true;
			Green.interactable = true;
			Royal.interactable = true;
			Black.interactable = true;
		}
		if (PlayerPrefs.GetString ("color", "blue") == "green") {
			Green.interactable = false;
			Blue.interactable = true;
			Red.interactable = true;
			Royal.interactable = true;
			Black.interactable = true;
		}
		if (PlayerPrefs.GetString ("color", "blue") == "royal") {
			Royal.interactable = false;
			Blue.interactable = true;
			Red.interactable = true;
			Green.interactable = true;
			Black.interactable = true;
		}
		if (PlayerPrefs.GetString ("color", "blue") == "black") {
			Black.interactable = false;
			Royal.interactable = true;
			Blue.interactable = true;
			Red.interactable = true;
			Green.interactable = true;
		}
	}


	/// <summary>
	/// Blue needs no money and no unlock, so it is selected at once; it logs no analytics event.
	/// </summary>
	public void blue (){
		AudioSource.PlayClipAtPoint (click, transform.position);
		PlayerPrefs.SetString ("color", "blue");
		Blue.interactable = false;
		arrangeButtons ();
	}

	/// <summary>
	/// A locked skin is bought when money is at least skinsAmounts[0]. Buying does not select it; a
	/// second tap takes the unlocked branch and stores color. Example: money 300000 and price
	/// 250000 leave 50000, set redunlock to 1 and hide redmoney. With money 100000, a locked red
	/// falls through to noSound.
	/// </summary>
	public void red (){
		if (PlayerPrefs.GetInt ("money", 0) >= DataBaseXML.instance.skinsAmounts[0] && PlayerPrefs.GetInt ("redunlock", 0) == 0) {
			AudioSource.PlayClipAtPoint (click, transform.position);
			PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money", 0) - DataBaseXML.instance.skinsAmounts[0]);
			PlayerPrefs.SetInt ("redunlock", 1);
			redmoney.SetActive (false);

			// The event is built after the deduction, so currentMoney records the balance left
			// after paying. Only purchases send skinPrice.
			Dictionary<string,string> parameters = new Dictionary<string,string> ();
			// Keys missing from PlayerPrefs fall back to their defaults: maxTierUnlocked and
			// currentActiveMissions report 1, the others 0.
			parameters.Add ("currentFlightHours", PlayerPrefs.GetFloat ("time", 0).ToString ());
			parameters.Add ("currentMoney", PlayerPrefs.GetInt ("money", 0).ToString ());
			parameters.Add ("maxTierUnlocked", PlayerPrefs.GetInt ("tier", 1).ToString ());
			parameters.Add ("currentActiveMissions", PlayerPrefs.GetInt ("activeMissions", 1).ToString ());
			parameters.Add ("totalRealMoneySpent", PlayerPrefs.GetInt ("moneySpent", 0).ToString ());
			parameters.Add ("sessionNum", PlayerPrefs.GetInt ("session", 0).ToString ());
			parameters.Add ("skinType", "red");
			parameters.Add ("skinPrice", DataBaseXML.instance.skinsAmounts[0].ToString());
			AnalyticsManager.LogEvent ("skinPurchase", parameters);

		} else if (PlayerPrefs.GetInt ("redunlock", 0) == 1) {
			AudioSource.PlayClipAtPoint (click, transform.position);
			PlayerPrefs.SetString ("color", "red");
			Red.interactable = false;
			arrangeButtons ();
			// skinChosen carries the same player fields as skinPurchase but has no skinPrice.
			Dictionary<string,string> parameters = new Dictionary<string,string> ();
			parameters.Add ("currentFlightHours", PlayerPrefs.GetFloat ("time", 0).ToString ());
			parameters.Add ("currentMoney", PlayerPrefs.GetInt ("money", 0).ToString ());
			parameters.Add ("maxTierUnlocked", PlayerPrefs.GetInt ("tier", 1).ToString ());
			parameters.Add ("currentActiveMissions", PlayerPrefs.GetInt ("activeMissions", 1).ToString ());
			parameters.Add ("totalRealMoneySpent", PlayerPrefs.GetInt ("moneySpent", 0).ToString ());
			parameters.Add ("sessionNum", PlayerPrefs.GetInt ("session", 0).ToString ());
			parameters.Add ("skinType", "red");
			AnalyticsManager.LogEvent ("skinChosen", parameters);
		} else {
			AudioSource.PlayClipAtPoint (noSound, transform.position);
		}
	}

	/// <summary>
	/// Same flow as red, with price slot 1 and the greenunlock flag.
	/// </summary>
	public void green (){
		if (PlayerPrefs.GetInt ("money", 0) >= DataBaseXML.instance.skinsAmounts[1] && PlayerPrefs.GetInt ("greenunlock", 0) == 0) {
			AudioSource.PlayClipAtPoint (click, transform.position);
			PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money", 0) - DataBaseXML.instance.skinsAmounts[1]);
			PlayerPrefs.SetInt ("greenunlock", 1);
			// Hiding greenmoney here matches what Start does on later loads when greenunlock is 1.
			greenmoney.SetActive (false);

			Dictionary<string,string> parameters = new Dictionary<string,string> ();
			parameters.Add ("currentFlightHours", PlayerPrefs.GetFloat ("time", 0).ToString ());
			parameters.Add ("currentMoney", PlayerPrefs.GetInt ("money", 0).ToString ());
			parameters.Add ("maxTierUnlocked", PlayerPrefs.GetInt ("tier", 1).ToString ());
			parameters.Add ("currentActiveMissions", PlayerPrefs.GetInt ("activeMissions", 1).ToString ());
			parameters.Add ("totalRealMoneySpent", PlayerPrefs.GetInt ("moneySpent", 0).ToString ());
			parameters.Add ("sessionNum", PlayerPrefs.GetInt ("session", 0).ToString ());
			parameters.Add ("skinType", "green");
			parameters.Add ("skinPrice", DataBaseXML.instance.skinsAmounts[1].ToString());
			AnalyticsManager.LogEvent ("skinPurchase", parameters);

		} else if (PlayerPrefs.GetInt ("greenunlock", 0) == 1) {
			AudioSource.PlayClipAtPoint (click, transform.position);
			PlayerPrefs.SetString ("color", "green");
			Green.interactable = false;
			arrangeButtons ();
			Dictionary<string,string> parameters = new Dictionary<string,string> ();
			parameters.Add ("currentFlightHours", PlayerPrefs.GetFloat ("time", 0).ToString ());
			parameters.Add ("currentMoney", PlayerPrefs.GetInt ("money", 0).ToString ());
			parameters.Add ("maxTierUnlocked", PlayerPrefs.GetInt ("tier", 1).ToString ());
			parameters.Add ("currentActiveMissions", PlayerPrefs.GetInt ("activeMissions", 1).ToString ());
			parameters.Add ("totalRealMoneySpent", PlayerPrefs.GetInt ("moneySpent", 0).ToString ());
			parameters.Add ("sessionNum", PlayerPrefs.GetInt ("session", 0).ToString ());
			parameters.Add ("skinType", "green");
			AnalyticsManager.LogEvent ("skinChosen", parameters);
		} else {
			AudioSource.PlayClipAtPoint (noSound, transform.position);
		}
	}

	/// <summary>
	/// Same flow as red, but with price slot 3 and the royalunlock flag; slot 2 is the one black()
	/// charges.
	/// </summary>
	public void royal (){
		if (PlayerPrefs.GetInt ("money", 0) >= DataBaseXML.instance.skinsAmounts[3] && PlayerPrefs.GetInt ("royalunlock", 0) == 0) {
			AudioSource.PlayClipAtPoint (click, transform.position);
			PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money", 0) - DataBaseXML.instance.skinsAmounts[3]);
			PlayerPrefs.SetInt ("royalunlock", 1);
			royalmoney.SetActive (false);

			Dictionary<string,string> parameters = new Dictionary<string,string> ();
			parameters.Add ("currentFlightHours", PlayerPrefs.GetFloat ("time", 0).ToString ());
			parameters.Add ("currentMoney", PlayerPrefs.GetInt ("money", 0).ToString ());
			parameters.Add ("maxTierUnlocked", PlayerPrefs.GetInt ("tier", 1).ToString ());
			parameters.Add ("currentActiveMissions", PlayerPrefs.GetInt ("activeMissions", 1).ToString ());
			parameters.Add ("totalRealMoneySpent", PlayerPrefs.GetInt ("moneySpent", 0).ToString ());
			parameters.Add ("sessionNum", PlayerPrefs.GetInt ("session", 0).ToString ());
			parameters.Add ("skinType", "royal");
			parameters.Add ("skinPrice", DataBaseXML.instance.skinsAmounts[3].ToString());
			AnalyticsManager.LogEvent ("skinPurchase", parameters);

		} else if (PlayerPrefs.GetInt ("royalunlock", 0) == 1) {
			AudioSource.PlayClipAtPoint (click, transform.position);
			PlayerPrefs.SetString ("color", "royal");
			Royal.interactable = false;
			arrangeButtons ();
			Dictionary<string,string> parameters = new Dictionary<string,string> ();
			parameters.Add ("currentFlightHours", PlayerPrefs.GetFloat ("time", 0).ToString ());
			parameters.Add ("currentMoney", PlayerPrefs.GetInt ("money", 0).ToString ());
			parameters.Add ("maxTierUnlocked", PlayerPrefs.GetInt ("tier", 1).ToString ());
			parameters.Add ("currentActiveMissions", PlayerPrefs.GetInt ("activeMissions", 1).ToString ());
			parameters.Add ("totalRealMoneySpent", PlayerPrefs.GetInt ("moneySpent", 0).ToString ());
			parameters.Add ("sessionNum", PlayerPrefs.GetInt ("session", 0).ToString ());
			parameters.Add ("skinType", "royal");
			AnalyticsManager.LogEvent ("skinChosen", parameters);
		} else {
			AudioSource.PlayClipAtPoint (noSound, transform.position);
		}
	}

	/// <summary>
	/// Same flow as red, with the blackunlock flag. Analytics name this skin FENVODORBlack, while
	/// the stored colour is black.
	/// </summary>
	public void black (){
		// Black is charged from slot 2, the same price shown in fenvodorMoneyText.
		if (PlayerPrefs.GetInt ("money", 0) >= DataBaseXML.instance.skinsAmounts[2] && PlayerPrefs.GetInt ("blackunlock", 0) == 0) {
			AudioSource.PlayClipAtPoint (click, transform.position);
			PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money", 0) - DataBaseXML.instance.skinsAmounts[2]);
			PlayerPrefs.SetInt ("blackunlock", 1);
			blackmoney.SetActive (false);

			Dictionary<string,string> parameters = new Dictionary<string,string> ();
			parameters.Add ("currentFlightHours", PlayerPrefs.GetFloat ("time", 0).ToString ());
			parameters.Add ("currentMoney", PlayerPrefs.GetInt ("money", 0).ToString ());
			parameters.Add ("maxTierUnlocked", PlayerPrefs.GetInt ("tier", 1).ToString ());
			parameters.Add ("currentActiveMissions", PlayerPrefs.GetInt ("activeMissions", 1).ToString ());
			parameters.Add ("totalRealMoneySpent", PlayerPrefs.GetInt ("moneySpent", 0).ToString ());
			parameters.Add ("sessionNum", PlayerPrefs.GetInt ("session", 0).ToString ());
			parameters.Add ("skinType", "FENVODORBlack");
			parameters.Add ("skinPrice", DataBaseXML.instance.skinsAmounts[2].ToString());
			AnalyticsManager.LogEvent ("skinPurchase", parameters);

		} else if (PlayerPrefs.GetInt ("blackunlock", 0) == 1) {
			AudioSource.PlayClipAtPoint (click, transform.position);
			PlayerPrefs.SetString ("color", "black");
			Black.interactable = false;
			arrangeButtons ();

			Dictionary<string,string> parameters = new Dictionary<string,string> ();
			parameters.Add ("currentFlightHours", PlayerPrefs.GetFloat ("time", 0).ToString ());
			parameters.Add ("currentMoney", PlayerPrefs.GetInt ("money", 0).ToString ());
			parameters.Add ("maxTierUnlocked", PlayerPrefs.GetInt ("tier", 1).ToString ());
			parameters.Add ("currentActiveMissions", PlayerPrefs.GetInt ("activeMissions", 1).ToString ());
			parameters.Add ("totalRealMoneySpent", PlayerPrefs.GetInt ("moneySpent", 0).ToString ());
			parameters.Add ("sessionNum", PlayerPrefs.GetInt ("session", 0).ToString ());
			parameters.Add ("skinType", "FENVODORBlack");
			AnalyticsManager.LogEvent ("skinChosen", parameters);
		} else {
			AudioSource.PlayClipAtPoint (noSound, transform.position);
		}
	}


	/// <summary>
	/// Clears mapLogic.instance.SkinOpen and swaps back to the map canvas. arrangeButtons runs
	/// again so the buttons match the stored colour the next time this canvas is shown.
	/// </summary>
	public void done (){
		mapLogic.instance.SkinOpen = false;
		AudioSource.PlayClipAtPoint (click, transform.position);
		mapCanvas.SetActive (true);
		thisCanvas.SetActive (false);
		arrangeButtons ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Re-reads the balance every frame, so a purchase shows at once. Below one million the raw
		// number shows without separators, e.g. 250000. From one million up it is divided by
		// 1000000 and formatted with "n0", so 3400000 shows as "3M".
		if (PlayerPrefs.GetInt ("money", 0) < 1000000) {
			moneyTxt.text = PlayerPrefs.GetInt ("money", 0).ToString ();
		} else {
			moneyTxt.text = ((PlayerPrefs.GetInt ("money", 0) / 1000000d).ToString ("n0"))+"M";
		}
	}
}
