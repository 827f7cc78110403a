/*
 * While ready is set, every physics step tests each touch against this GUITexture. Unless the game
 * is paused, finished or out of control, a hit raises speed below a cap 500 under the stored
 * maximum and raises engine pitch.
 */
using UnityEngine;

public class up : MonoBehaviour {

	public bool ready;
	plane planeScript;
	public GameObject plane;
	float speed;
	float pitch;
	int speedadd;

	void Start () {
		planeScript = GameObject.Find ("Cube").GetComponent<plane> ();
		speed = PlayerPrefs.GetFloat ("speed")-500;
		speedadd = PlayerPrefs.GetInt ("speedadd");
		pitch = PlayerPrefs.GetFloat ("soundpitch");

	}

	void FixedUpdate(){

		if(ready){

		if(Input.touches.Length > 0)
		{

			for (int i = 0; i < Input.touchCount; i++) {
				if (!planeScript.paused) {
					if (GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position) && !planeScript.Finish && !planeScript.noControl) {

						// This runs once per touching finger, so two fingers on the button double
						// the gain per step.
						if (planeScript.speed < speed) {
							planeScript.speed = planeScript.speed + speedadd;
						}
						if (plane.GetComponent<AudioSource> ().pitch <= 2.5f) {
							plane.GetComponent<AudioSource> ().pitch += pitch;
							plane.GetComponent<AudioSource> ().dopplerLevel = 0;
						}
					
					}
				}
			}


		}

		}
	}

}
