using UnityEngine;

/// <summary>
/// Marks the takeoff tutorial as done after landing.
/// </summary>
public class ActivateNextTutorialScript : MonoBehaviour {

	public ActivateNextTutorialScript()
	{
	}

	public void ActivateAfterLanding()
	{
		// splash reads this key and opens the main menu from the next start on.
		PlayerPrefs.SetInt ("takeofftutorial", 1);
		logicS.instance.okbutton ();
	}
	

}
