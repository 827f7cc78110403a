/*
 * Schedules up to four turbulence encounters per flight at random x positions, drawn at start from
 * ranges in PlayerPrefs. When the plane passes one of these points at height 40 or more, a
 * turbulence object is spawned 400 units ahead. The spawn also forces normal speed through
 * timeControll, plays a chime, shows a warning panel and sets turbActive. ClearPanel hides the
 * panel once turbActive drops. Update clears that flag when the plane is 200 units past the object
 * or the object is gone, and OnGUI switches the seat-belt signs from the flag and the altitude.
 * Separately, while the plane's StartTurb1 flag is set, gravity grows each frame for two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class turbS : MonoBehaviour {

	plane planeScript;
	timeControll timeScript;
	public GameObject plane;
	public GameObject turb1;
	public bool turbActive;
	/// <summary>
	/// Each readyN flag lets its turbulence fire only once, because it is cleared right after the
	/// spawn.
	/// </summary>
	bool ready1 = true;
	bool ready2 = true;
	bool ready3 = true;
	bool ready4 = true;
	/// <summary>
	/// Each belt branch consumes its own flag and arms the other, so the chime plays once per
	/// change of sign. Both start false, so the sign shown on the first frame makes no sound.
	/// </summary>
	bool soundForOn;
	bool soundForOff;
	bool soundAfterTurb;
	public AudioClip bling;

	public GameObject turb;

	public GUISkin skin;
	float RandomTurb1;
	float RandomTurb2;
	float RandomTurb3;
	float RandomTurb4;

	/// <summary>
	/// Seconds left in the gravity push, rearmed to 2 each time it runs out.
	/// </summary>
	float timerTurb1 = 2;

	AudioSource source;

	/// <summary>
	/// A turbNum of 0 disables every turbulence, since the first needs turbNum &gt; 0 and the
	/// others need 2, 3 or 4.
	/// </summary>
	int turbNum;
	public GameObject beltOn;
	public GameObject beltOff;
	public GameObject greenPanel;
	public Text GreenstatusTxt;

	// Use this for initialization
	void Start () {
		planeScript = GameObject.Find("Cube").GetComponent<plane>();
		timeScript = GameObject.Find("Main Camera").GetComponent<timeControll>();
		source = GameObject.Find ("source").GetComponent<AudioSource> ();
		RandomTurb1 = Random.Range (PlayerPrefs.GetFloat ("turb1start"), PlayerPrefs.GetFloat ("turb1end"));

		RandomTurb2 = Random.Range (PlayerPrefs.GetFloat ("turb2start"), PlayerPrefs.GetFloat ("turb2end"));

		RandomTurb3 = Random.Range (PlayerPrefs.GetFloat ("turb3start"), PlayerPrefs.GetFloat ("turb3end"));

		RandomTurb4 = Random.Range (PlayerPrefs.GetFloat ("turb4start"), PlayerPrefs.GetFloat ("turb4end"));

		turbNum = PlayerPrefs.GetInt ("turbnum");
		
		
	}
	
	IEnumerator ClearPanel()
	{
		// Polls once per frame; every spawn starts another copy, and all of them end together when
		// turbActive drops.
		while (turbActive) {
			yield return null;
		}
		greenPanel.SetActive (false);
		GreenstatusTxt.text = string.Empty;
	}


	void OnGUI(){
		if (!planeScript.Finish && !planeScript.crush) {

			// Belts stay on during turbulence and whenever the plane is below height 40, the same
			// height under which no turbulence spawns.
			if(turbActive || plane.transform.position.y < 40)
			{
				beltOn.SetActive (true);
				beltOff.SetActive (false);
				soundForOff = true;
				if(soundForOn)
				{
					source.PlayOneShot (bling, 1F);
				soundForOn = false;

				}

			}else{
				beltOn.SetActive (false);
				beltOff.SetActive (true);
				soundForOn = true;
				if(soundForOff)
				{
					source.PlayOneShot (bling, 1F);
					soundForOff = false;
				}
			}



			GUI.skin = skin;
		}
			
	}

	// Update is called once per frame
	void Update () {
		// Paused, the turbulence waits too: its timer stands still, and so must its pull.
		if (planeScript.paused)
			return;

		if (plane.transform.position.y >= 40) {
			if (plane.transform.position.x >= RandomTurb1 && ready1 == true && turbNum > 0) {
			

				// The turb field always points at the newest spawn. If the plane has not passed
				// the object within the 20 seconds before Destroy, the final else clears
				// turbActive instead.
				turb = (GameObject)Instantiate (turb1, new Vector3 (plane.transform.position.x + 400, plane.transform.position.y, 0.1149759f), Quaternion.identity);
			


				// NormalSpeed skips its reset in the tutorialLanding level.
				timeScript.NormalSpeed ();

				Destroy (turb, 20);

				source.PlayOneShot (bling, 1F);
				turbActive = true;
				soundAfterTurb = true;
				GreenstatusTxt.text = "前方有气流会导致颠簸，注意躲避!.";
				greenPanel.SetActive (true);
				StartCoroutine (ClearPanel ());
				ready1 = false;

			} 

		}



		// Gravity rises by 0.5 per frame until the timer reaches 0. Then the flag is cleared and
		// the timer is reset to 2. The blocks under turbNum 2, 3 and 4 tick this same timer and
		// add gravity again in the same frame.
		if (planeScript.StartTurb1) {
			if (timerTurb1 <= 0) {
				timerTurb1 = 2;
				planeScript.StartTurb1 = false;
		
			} else {

				timerTurb1 -= Time.deltaTime;
				planeScript.gravity += 0.5f;
				 
			}

		}

		if (turbNum >= 2) {

			if (plane.transform.position.y >= 40) {
				if (plane.transform.position.x >= RandomTurb2 && ready2 == true) {


					turb = (GameObject)Instantiate (turb1, new Vector3 (plane.transform.position.x + 400, plane.transform.position.y, 0.1149759f), Quaternion.identity);
				


					timeScript.NormalSpeed ();

					Destroy (turb, 20);

					source.PlayOneShot (bling, 1F);
					turbActive = true;
					soundAfterTurb = true;
					GreenstatusTxt.text = "前方有气流会导致颠簸，注意躲避!.";
					greenPanel.SetActive (true);
					StartCoroutine (ClearPanel ());
					ready2 = false;

				} 

			}

			if (planeScript.StartTurb1) {
				if (timerTurb1 <= 0) {
					timerTurb1 = 2;
					planeScript.StartTurb1 = false;

				} else {

					timerTurb1 -= Time.deltaTime;
					planeScript.gravity += 0.5f;

				}

			}
		}

		if (turbNum >= 3) {

			if (plane.transform.position.y >= 40) {
				if (plane.transform.position.x >= RandomTurb3 && ready3 == true) {


					turb = (GameObject)Instantiate (turb1, new Vector3 (plane.transform.position.x + 400, plane.transform.position.y, 0.1149759f), Quaternion.identity);
				


					timeScript.NormalSpeed ();

					Destroy (turb, 20);

					source.PlayOneShot (bling, 1F);
					turbActive = true;
					soundAfterTurb = true;
					GreenstatusTxt.text = "前方有气流会导致颠簸，注意躲避!.";
					greenPanel.SetActive (true);
					StartCoroutine (ClearPanel ());
					ready3 = false;

				} 

			}

			if (planeScript.StartTurb1) {
				if (timerTurb1 <= 0) {
					timerTurb1 = 2;
					planeScript.StartTurb1 = false;

				} else {

					timerTurb1 -= Time.deltaTime;
					planeScript.gravity += 0.5f;

				}

			}
		}

		if (turbNum >= 4) {

			if (plane.transform.position.y >= 40) {
				if (plane.transform.position.x >= RandomTurb4 && ready4 == true) {


					turb = (GameObject)Instantiate (turb1, new Vector3 (plane.transform.position.x + 400, plane.transform.position.y, 0.1149759f), Quaternion.identity);
				


					timeScript.NormalSpeed ();

					Destroy (turb, 20);

					source.PlayOneShot (bling, 1F);
					turbActive = true;
					soundAfterTurb = true;
					GreenstatusTxt.text = "前方有气流会导致颠簸，注意躲避!.";
					greenPanel.SetActive (true);
					StartCoroutine (ClearPanel ());					
					ready4 = false;
				} 

			}

			if (planeScript.StartTurb1) {
				if (timerTurb1 <= 0) {
					timerTurb1 = 2;
					planeScript.StartTurb1 = false;

				} else {

					timerTurb1 -= Time.deltaTime;
					planeScript.gravity += 0.5f;

				}

			}
		}


		// A destroyed object tests false here, so turbulence that expires clears the flag even if
		// the plane never passed it.
		if (turb) {
			// The soundAfterTurb check makes this chime and reset happen once per spawn.
			if (plane.transform.position.x > turb.transform.position.x + 200 && soundAfterTurb) {
				source.PlayOneShot (bling, 1F);
				turbActive = false;
				soundAfterTurb = false;
			}
		} else {
			turbActive = false;
		}
	}
}
