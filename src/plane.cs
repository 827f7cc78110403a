using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's airliner: the throttle slider sets the speed when its setting changes, and what
/// the touch throttle adds in between stays; the nose follows the vertical axis, and the plane
/// moves by its speed and nose angle above the ground at finalhight. logicS also turns the nose
/// (fire, no fuel, bird strike); the player has no pitch control meanwhile.
/// </summary>
public class plane : MonoBehaviour {

	public float speed;
	public float speedAdd;
	public float maxspeed;
	public float height;
	public float yspeed;
	public float gravity;

	public bool Finish;
	public bool crush;
	public bool takeoff;
	public bool paused;
	public bool noFuel;
	public bool noGears;
	public bool noControl;
	public bool NoUpdate;
	public bool rainning;
	public bool StartTurb1;
	public bool gearsDown;

	public Slider throttle;
	public AudioClip boom;
	public AudioClip screams;
	public Rigidbody myRigidbody;

	float minspeed;
	int speedadd;
	float speedmove;
	float fueldis;
	float finalhight;
	float startrunway;
	float endrunway;

	float throttleTarget;
	bool throttleMoving;

	turbS turbScript;
	GameObject lastTurb;
	bool birdHit;
	bool dropping;

	void Start () {
		myRigidbody = GetComponent<Rigidbody>();
		turbScript = GameObject.Find("Main Camera").GetComponent<turbS>();

		// The cap is 500 below the route's stored speed, as up and ContinueFlying use it.
		maxspeed = PlayerPrefs.GetFloat("speed", 0) - 500f;
		minspeed = PlayerPrefs.GetFloat("minspeed", 0);
		speedadd = PlayerPrefs.GetInt("speedadd", 0);
		speedmove = PlayerPrefs.GetFloat("speedmove", 0);
		fueldis = PlayerPrefs.GetFloat("fueldis", 0);
		finalhight = PlayerPrefs.GetFloat("finalhight", 0);
		startrunway = PlayerPrefs.GetFloat("startrunway", 0);
		endrunway = PlayerPrefs.GetFloat("endrunway", 0);

		gearsDown = true;
		// After 5 or more finished flights, one chance in three that the gears fail.
		if(PlayerPrefs.GetInt("noGears", 0) >= 5 && Random.Range(0, 3) == 0){
			noGears = true;
			PlayerPrefs.SetInt("noGears", 0);
		}
	}

	void Update () {
		if(paused || Finish || NoUpdate){
			return;
		}

		if(!StartTurb1){
			gravity = 0f;
		}

		// The slider sets the speed when its setting changes, at most speedadd a frame, so a stop
		// reaches exactly 0; in between, what the touch throttle adds stays.
		float target = throttle.value * maxspeed;
		if(target != throttleTarget){
			throttleTarget = target;
			throttleMoving = true;
		}
		if(crush || noFuel || throttleMoving){
			speed = Mathf.Max(Mathf.MoveTowards(speed, crush || noFuel ? 0f : target, speedadd), 0f);
			throttleMoving = speed != target;
		}

		bool airborne = transform.position.y > finalhight;
		float nose = Mathf.DeltaAngle(0f, transform.eulerAngles.z);
		if(!noControl && !noFuel && !dropping && !logicS.instance.overspeedActive){
			float aim = Input.GetAxis("Vertical") * 30f;
			if(airborne && speed + speedAdd < minspeed){
				aim = -30f;
			}
			nose = Mathf.MoveTowardsAngle(nose, aim, 30f * Time.deltaTime);
			transform.rotation = Quaternion.Euler(0f, 0f, nose);
		}

		float vx = (speed + speedAdd) / speedmove;
		float vy = vx * Mathf.Tan(nose * Mathf.Deg2Rad) - gravity;
		if(!airborne && speed + speedAdd < minspeed && vy > 0f){
			vy = 0f;
		}
		// Below minspeed the wings lose lift, so a slow or stopped plane still comes down.
		if(airborne && speed + speedAdd < minspeed){
			vy = Mathf.Min(vy, -(minspeed - (speed + speedAdd)) / speedmove);
		}
		Vector3 pos = transform.position + new Vector3(vx, vy, 0f) * Time.deltaTime;
		if(pos.y <= finalhight || crush){
			pos = new Vector3(pos.x, finalhight, pos.z);
			vy = 0f;
		}
		transform.position = pos;
		myRigidbody.velocity = new Vector3(vx, vy, 0f);
		yspeed = vy;
		height = pos.y;

		if(pos.y > finalhight){
			takeoff = true;
		}

		// Each turbulence that turbS places hits once.
		GameObject turb = turbScript.turb;
		if(turb && turb != lastTurb && Mathf.Abs(turb.transform.position.x - pos.x) < 20f && Mathf.Abs(turb.transform.position.y - pos.y) < 20f){
			StartTurb1 = true;
			lastTurb = turb;
		}

		if(!birdHit){
			GameObject flock = GameObject.Find(logicS.instance.birds.name + "(Clone)");
			if(flock && Mathf.Abs(flock.transform.position.x - pos.x) < 10f && Mathf.Abs(flock.transform.position.y - pos.y) < 10f){
				birdHit = true;
				dropping = true;
				logicS.instance.StartCoroutine(logicS.instance.StartDrop());
			}
		}

		if(pos.y > finalhight && pos.x > 2f * fueldis){
			noFuel = true;
		}

		if(takeoff && !crush && pos.y <= finalhight && (pos.x < startrunway || pos.x > endrunway)){
			crush = true;
			AudioSource.PlayClipAtPoint(boom, pos);
			GetComponent<ConstantForce>().enabled = false;
		}
	}

	/// <summary>
	/// Gear button. With noGears, raised gears no longer come down.
	/// </summary>
	public void gearsButton () {
		if(gearsDown){
			gearsDown = false;
		}else if(!noGears){
			gearsDown = true;
		}
	}

	public void keepFlying () {
		transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		gravity = 0f;
		StartTurb1 = false;
		dropping = false;
	}
}
