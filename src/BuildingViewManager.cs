/*
 * Holds the scene references for the five buildings and publishes itself through a static instance
 * in Awake, so the model manager can read them when it creates the buildings. Each building has
 * five fields: its sprites indexed by level, the image that shows it, its animation images, its
 * construction sprite and its timer text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingViewManager : MonoBehaviour
{
	public static BuildingViewManager instance;

	public Sprite[] academyBuldingSptires;
	public Image academyBuldingImage;
	public Image[] academyAnimationAssets;
	public Sprite academyUnderConstruction;
	public Text academyTimerText;

	public Sprite[] hangarBuldingSptires;
	public Image hangarBuldingImage;
	public Image[] hangarAnimationAssets;
	public Sprite hangarUnderConstruction;
	public Text hangarTimerText;

	public Sprite[] comunicationBuldingSptires;
	public Image comunicationBuldingImage;
	public Image[] comunicationAnimationAssets;
	public Sprite comunicationUnderConstruction;
	public Text comunicationTimerText;

	public Sprite[] terminalBuldingSptires;
	public Image terminalBuldingImage;
	public Image[] terminalAnimationAssets;
	public Sprite terminalUnderConstruction;
	public Text terminalTimerText;

	public Sprite[] runwayBuldingSptires;
	public Image runwayBuldingImage;
	public Image[] runwayAnimationAssets;
	public Sprite runwayUnderConstruction;
	public Text runwayTimerText;

	void Awake ()
	{
		instance = this;
	}

}
