/*
 * Turns the speedometer needle every frame to match the plane's total speed, which is speed plus
 * speedAdd, measured against a maximum read from PlayerPrefs at start. The lower half of that
 * range maps to angles from 170 down to 0, and the upper half maps from 0 down to -170.
 */
using UnityEngine;

public class speed : MonoBehaviour {

	public GameObject plane;
	public GameObject needle;
	public float angle;
	plane planeScript;
	float percent;
	GameObject speedNeedle;
	float speedmax;

	void Start () {

		planeScript = GameObject.Find ("Cube").GetComponent<plane> ();
		speedNeedle = GameObject.Find ("speedNeedleRotate");
		angle = 170;
		speedmax = PlayerPrefs.GetFloat ("speed");

		
	}

		
	void Update () {

		if(planeScript.speed+planeScript.speedAdd <= speedmax/2)
		{
			if(angle < 0)
			{
				angle = angle*-1;
			}

			if (planeScript.speed + planeScript.speedAdd  != 0) {
				// With speedmax 400 and a total speed of 100, percent is 0.5 and the angle is 170
				// - 85 = 85.
				percent = (planeScript.speed + planeScript.speedAdd) / (speedmax / 2);
				angle = 170 * percent;
				angle = 170 - angle;


			} else {

				angle = 170;
			}



		}else if(planeScript.speed+planeScript.speedAdd != speedmax)
		{
			// With speedmax 400 and a total of 300, percent is (300 - 200) / 200 = 0.5, giving
			// -85.
			percent = ((planeScript.speed+planeScript.speedAdd) - (speedmax/2))/(speedmax/2);
			angle = 170*percent;
			angle = angle * -1;

		}else{
			// A total exactly equal to speedmax pins the needle at -170, the end of the dial.
			angle = -170;
		}

		speedNeedle.transform.rotation = Quaternion.Euler (0, 0, angle);
	}
}
