using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Route panel of the map: shows each route's unlock price and unlocks a route when the tier and
/// the money allow. Rows follow DataBaseXML structToUse, whose name is the route key.
/// </summary>
public class routesScript : MonoBehaviour {

	/// <summary>
	/// The route button last highlighted. mapLogic.okbutton turns it back to white.
	/// </summary>
	public GameObject buttonChange;
	/// <summary>
	/// One button and one price text per row, in structToUse order.
	/// </summary>
	public GameObject[] routeButtons;
	public Text[] costTexts;

	public void InitRoute (){
		mapLogic.instance.routecan.SetActive (true);
		for (int i = 0; i < costTexts.Length; i++) {
			if (PlayerPrefs.GetInt (DataBaseXML.instance.structToUse [i].name, 0) == 1) {
				costTexts [i].text = string.Empty;
			} else {
				costTexts [i].text = DataBaseXML.instance.structToUse [i].costShow;
			}
		}
	}

	/// <summary>
	/// Rows 0-2 are tier 1, 3-8 tier 2, 9-18 tier 3 and 19-27 tier 4.
	/// </summary>
	public void RouteButton (int row){
		if (buttonChange != null) {
			buttonChange.GetComponent<Image> ().color = Color.white;
		}
		buttonChange = routeButtons [row];
		buttonChange.GetComponent<Image> ().color = Color.yellow;

		DataBaseXML.PopUpStruct route = DataBaseXML.instance.structToUse [row];
		int tier = row < 3 ? 1 : row < 9 ? 2 : row < 19 ? 3 : 4;
		if (PlayerPrefs.GetInt (route.name, 0) == 0 && tier <= PlayerPrefs.GetInt ("tier", 1) && PlayerPrefs.GetInt ("money", 0) >= route.routeCost) {
			PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money", 0) - route.routeCost);
			PlayerPrefs.SetInt (route.name, 1);
			costTexts [row].text = string.Empty;
		}
	}
}
