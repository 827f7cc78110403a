/*
 * Watches one flight frame by frame and then judges the chosen objective against it. Update sets
 * flags that only ever turn true and keeps the greatest height seen, so an event at any moment of
 * the flight counts. objfunc then combines these with the plane's end state and the counters in
 * logicS and timeControll, choosing the check by PlayerPrefs "obj". Start must have found the
 * plane object named "Cube" before Update or objfunc runs.
 */
using UnityEngine;

/// <summary>
/// Decides whether the current objective, PlayerPrefs "obj" (texts obj1..obj27 from splash), was
/// met on this flight. What the objectives need is recorded during the flight.
/// </summary>
public class objLogic : MonoBehaviour {

	plane planeScript;
	float minspeed;
	float highest;
	bool stalled;
	bool fire;
	bool turbHit;
	bool engineFailed;
	bool gearsRaised;

	void Start () {
		planeScript = GameObject.Find("Cube").GetComponent<plane>();
		minspeed = PlayerPrefs.GetFloat("minspeed", 0);
	}

	void Update () {
		highest = Mathf.Max(highest, planeScript.height);
		// Stalls count only after takeoff, and the speed checked is speed plus speedAdd. For
		// example, with minspeed 150, a speed of 140 and a speedAdd of 5 give 145, which sets
		// stalled.
		if(planeScript.takeoff && planeScript.speed + planeScript.speedAdd < minspeed){
			stalled = true;
		}
		if(logicS.instance.overspeedActive){
			fire = true;
		}
		if(planeScript.StartTurb1){
			turbHit = true;
		}
		// An engine failure is read as maxspeed falling more than 500 below the stored "speed". A
		// stored 2000 with a maxspeed of 1400, which is under 1500, sets the flag.
		if(planeScript.maxspeed < PlayerPrefs.GetFloat("speed", 0) - 500f){
			engineFailed = true;
		}
		if(!planeScript.gearsDown){
			gearsRaised = true;
		}
	}

	/// <summary>
	/// A route matches whichever way it is flown, for example "dubai - israel" for Israel-Dubai.
	/// </summary>
	bool route (string a, string b) {
		string whatlevel = PlayerPrefs.GetString("whatlevel", string.Empty);
		return whatlevel == a + " - " + b || whatlevel == b + " - " + a;
	}

	public bool objfunc () {
		bool landed = !planeScript.crush;
		int happy = logicS.instance.happyNum;
		float x = planeScript.transform.position.x;
		// For example, with endrunway 3000, an x of 2850 is under 2900, so the plane counts as
		// stopped early.
		bool stoppedEarly = x < PlayerPrefs.GetFloat("endrunway", 0) - 100f;

		switch(PlayerPrefs.GetInt("obj", 1)){
		case 1: return planeScript.takeoff;
		case 2: return highest >= 200f;
		case 3: return landed;
		case 4: return route("israel", "dubai") && landed;
		case 5: return landed && happy > 25;
		case 6: return planeScript.crush && x < 520f;
		case 7: return stalled;
		case 8: return landed && planeScript.rainning;
		case 9: return landed && happy > 35;
		case 10: return fire && landed;
		case 11: return route("france", "russia") && landed;
		case 12: return landed && highest < 120f;
		case 13: return route("israel", "dubai") && landed && happy == PlayerPrefs.GetInt("passnum", 0);
		case 14: return route("china", "japan") && landed && stoppedEarly;
		case 15: return route("israel", "dubai") && landed && planeScript.noGears;
		case 16: return route("israel", "russia") && landed;
		case 17: return route("israel", "russia") && landed && happy > 150;
		case 18: return landed && !gearsRaised;
		case 19: return route("israel", "russia") && landed && !turbHit;
		case 20: return highest >= 500f;
		case 21: return route("israel", "france") && landed;
		case 22: return route("israel", "france") && landed && happy > 175;
		case 23: return route("israel", "france") && landed && stoppedEarly;
		case 24: return landed && timeControll.instance.fastUsedTimes > 0;
		case 25: return route("russia", "dubai") && landed;
		case 26: return stalled && landed;
		case 27: return engineFailed && landed;
		}
		// Objective numbers outside 1 to 27 never succeed.
		return false;
	}
}
