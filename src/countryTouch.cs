using UnityEngine;

/// <summary>
/// Shared logic of the eight map pins. The first tap picks the first city, a tap on another pin
/// picks the second one, draws the route line between them and shows the fare. Each pin class
/// only sets its country key.
/// </summary>
public class countryTouch : MonoBehaviour {

	/// <summary>
	/// Shown while this pin is one of the picked cities.
	/// </summary>
	public GameObject marker;

	/// <summary>
	/// Route key of this country, such as "usa". Set by each pin in Awake.
	/// </summary>
	protected string country;

	/// <summary>
	/// Taps do nothing while mapLogic is loading. A tap on the first city again is ignored; a tap
	/// on any other pin replaces the second city.
	/// </summary>
	void OnMouseDown (){
		mapLogic map = mapLogic.instance;
		if (map.loading) {
			return;
		}
		if (map.pressCount == 0) {
			map.city1 = country;
			map.City1.text = country;
			map.origin = transform;
			map.pressCount = 1;
		} else if (country != map.city1) {
			map.ClearCity2 ();
			map.city2 = country;
			map.City2.text = country;
			map.destenation = transform;
			map.pressCount = 2;
			map.lineRenderer.SetPosition (0, map.origin.position);
			map.lineRenderer.SetPosition (1, map.destenation.position);
			map.lineRenderer.SetWidth (0.1f, 0.1f);
			map.instractions.SetActive (true);
			map.FlightCostText.text = map.ChargeForFlight ().ToString ();
		} else {
			return;
		}
		marker.SetActive (true);
	}

	public void Clear (){
		marker.SetActive (false);
	}
}
