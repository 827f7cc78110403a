using UnityEngine;

public class timeControll : MonoBehaviour {


	public AudioClip fast;
	public AudioClip slow;
	public AudioClip error;


	logicS logicScript;
	plane planeScript;
	bool food;
	bool descent;
	bool isfast;
	AudioSource source;
	float ready2land;
	float minspeed;

	public static timeControll instance;
	public GameObject plane;
	public GameObject ffButton;
	public GameObject nsButton;
	public GameObject fastimage;
	public int fastUsedTimes;
	// Use this for initialization

	void Awake(){
		instance = this;
	}
	void Start () {

		logicScript = GameObject.Find ("Main Camera").GetComponent<logicS> ();
		planeScript = GameObject.Find ("Cube").GetComponent<plane> ();
		ready2land = PlayerPrefs.GetFloat ("readytodec");

		minspeed = PlayerPrefs.GetFloat ("minspeed");

		source = GameObject.Find ("source").GetComponent<AudioSource> ();
	}
	
	public void FastForward(){


		// Fast forward is allowed only between x 1000 and ready2land, while not paused, not
		// overspeeding, above minspeed and not crashed. Any other press plays the error clip.
		if(transform.position.x >= 1000)
		{
		if (transform.position.x < ready2land  && !planeScript.paused && !logicScript.overspeedActive && planeScript.speed > minspeed && !planeScript.crush) {


				isfast = true;
				source.PlayOneShot (fast, 1F);
				// Doubles game time. NormalSpeed is the only place shown that sets it back to 1.
				Time.timeScale = 2;
				ffButton.SetActive (false);
				nsButton.SetActive (true);
				fastimage.SetActive (true);
				fastUsedTimes += 1;


				
				} else
			AudioSource.PlayClipAtPoint (error, transform.position);
		} else
			AudioSource.PlayClipAtPoint (error, transform.position);
	}

	public void NormalSpeed(){
		// On the tutorialLanding level this does nothing, so buttons and time scale stay as they
		// are.
		if(!planeScript.paused && Application.loadedLevelName != "tutorialLanding") {
		isfast = false;
		source.PlayOneShot (slow, 1F);
		Time.timeScale = 1;
		ffButton.SetActive (true);
		nsButton.SetActive (false);
		fastimage.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () {

		// food and descent are set only when they actually cancelled fast forward. If the plane
		// passes a point at normal speed, the check keeps running, and a later fast forward past
		// that point is undone on the next frame.
		if(!food){
			if (transform.position.x >= PlayerPrefs.GetFloat ("foodStart")) {

				if(isfast){
					NormalSpeed ();
					food = true;
				}
			} 
		}

		if(!descent){
			if (transform.position.x >= ready2land) {

				if(isfast){
					NormalSpeed ();
					descent = true;
				}
			}
		}

		if (planeScript.paused) {
			ffButton.SetActive (true);
			nsButton.SetActive (false);
	}
		// The same conditions that block FastForward also cancel it mid-flight.
		if (logicScript.overspeedActive || planeScript.speed < minspeed || planeScript.crush) {
			if (isfast) {
				NormalSpeed ();
			}
	}
		
	}

}
