using UnityEngine;

/// <summary>
/// Marks the next tutorial as due after landing.
/// </summary>
public class ActivateNextTutorialScript : MonoBehaviour {

	public ActivateNextTutorialScript()
	{
	}

	public void ActivateAfterLanding()
	{
		// The flag is set before okbutton runs, so okbutton already sees nexttutorial as 1.
		PlayerPrefs.SetInt ("nexttutorial", 1);
		logicS.instance.okbutton ();
	}
	

}
