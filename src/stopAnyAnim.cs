using UnityEngine;

/// <summary>
/// Disables the Animator on this object.
/// </summary>
public class stopAnyAnim : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}

	void pos1()
	{
		// Freezes the object on its current pose until something re-enables the Animator.
		GetComponent<Animator> ().enabled = false;
	}

	// Update is called once per frame
	void Update () 
	{
		
		
	}
}
