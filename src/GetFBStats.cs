using UnityEngine;

/// <summary>
/// Exposes the name and picture objects that FBManager fills after login.
/// </summary>
public class GetFBStats : MonoBehaviour {

	// Use this for initialization
	public GameObject txt;
	public GameObject pic;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
