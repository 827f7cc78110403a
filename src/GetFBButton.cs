using UnityEngine;

/// <summary>
/// Exposes the login button so FBManager can show or hide it.
/// </summary>
public class GetFBButton : MonoBehaviour {

	public GameObject Btn;


	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
