/*
 * Shared upgrade logic for every building. The constructor takes upgrade prices and times from the
 * database entry whose name matches the building's name, then restores the level and any running
 * construction from PlayerPrefs and sets the sprite. UpgradeBuilding starts construction and saves
 * the finish time. The owner calls UpdateUpgradeTimer repeatedly; it shows the time left and, once
 * that reaches zero, calls FinishUpgrade. FinishUpgrade raises and saves the level, then raises
 * the static OnUpgradeComplete event. Each PlayerPrefs key is the building name joined to a fixed
 * suffix.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BuildingBase : MonoBehaviour
{

	public delegate void UpgradeCompleteEvent (BuildingBase building);

	/// <summary>
	/// Static, so one subscription hears completions from every building; the handler receives the
	/// building that finished.
	/// </summary>
	public static event UpgradeCompleteEvent OnUpgradeComplete;

	private string buildingName;
	private int buildingLevel;

	private int maxLevel = 5;

	private int[] upgradeTimes; //in minutes
	private int[] upgradePrices;

	private bool isUnderConstruction;
	private DateTime upgradeDate;
	private Sprite[] buildingImages;
	private Image buildingImage;
	private Image[] animatedAssets;
	private Sprite underConstructionImage;
	private Image[] animatedConstructionAssets;
	private Text timerText;

	public const string BUILDING_LEVEL = "buildingLevel";
	public const string MONEY = "money";
	private const string UPGRADE_DATE = "upgradeDate";
	private const string UNDER_CONSTRUCTION = "underConstruction";

	public BuildingBase (string name, Sprite[] bSprites, Image bImg, Image[] animAssets, Sprite underCSprite, Text timerTXT)
	{
		buildingName = name;
		buildingImages = bSprites;
		buildingImage = bImg;
		animatedAssets = animAssets;
		underConstructionImage = underCSprite;
		timerText = timerTXT;

		// AirlineDataBase.instance must already be set. If no entry matches, both arrays stay
		// null; if several match, the last one wins.
		foreach (AirlineDataBase.BuildingDataStruct data in AirlineDataBase.instance.structToUse) {
			if (data.name == name) {
				upgradePrices = data.upgradeCosts;
				upgradeTimes = data.upgradeTimes;
			}
		}

		// The level indexes buildingImages, so that array needs one sprite for each reachable
		// level.
		buildingLevel = PlayerPrefs.GetInt (name + BUILDING_LEVEL, 0);

		buildingImage.sprite = buildingImages [buildingLevel];

		if (PlayerPrefs.GetInt (buildingName + UNDER_CONSTRUCTION, 0) == 1) {
			// The finish time is stored as DateTime.ToBinary text. A missing key defaults to now,
			// so the next timer update finishes the upgrade at once.
			long tempUpgradeDate = Convert.ToInt64 (PlayerPrefs.GetString (buildingName + UPGRADE_DATE, DateTime.Now.ToBinary ().ToString ()));
			upgradeDate = DateTime.FromBinary (tempUpgradeDate);

			isUnderConstruction = true;
			buildingImage.sprite = underConstructionImage;
			timerText.gameObject.SetActive (true);
			UpdateUpgradeTimer ();
		} else {
			isUnderConstruction = false;
		}
	}

	public bool UpgradeBuilding ()
	{
		// Money must be strictly greater than the price for the current level, and it is only read
		// here.
		if (!isUnderConstruction && PlayerPrefs.GetInt (MONEY, 0) > upgradePrices [buildingLevel]) {
			PlayerPrefs.SetInt (buildingName + UNDER_CONSTRUCTION, 1);
			buildingImage.sprite = underConstructionImage;
				
			SetUpgradeTime ();
			UpdateUpgradeTimer ();
			timerText.gameObject.SetActive (true);
			return true;
		}

		return false;
	}

	private void SetUpgradeTime ()
	{
		upgradeDate = DateTime.Now;
		// Example: at level 1 with upgradeTimes[1] = 30, the finish time is 30 minutes from now.
		upgradeDate = upgradeDate.AddMinutes (upgradeTimes [buildingLevel]);
		PlayerPrefs.SetString (buildingName + UPGRADE_DATE, upgradeDate.ToBinary ().ToString ());
		isUnderConstruction = true;
	}

	public void UpdateUpgradeTimer ()
	{
		if (isUnderConstruction) {
			TimeSpan diff = upgradeDate.Subtract (DateTime.Now);

			// Hours leaves out whole days, so 26 hours left shows as 02:00:00.
			timerText.text = diff.Hours.ToString ("00") + ":" + diff.Minutes.ToString ("00") + ":" + diff.Seconds.ToString ("00");

			if (diff.TotalSeconds <= 0d) {
				FinishUpgrade ();
			}
		}
	}

	private void FinishUpgrade ()
	{
		// The new level is saved first and then read back, so the field and the stored value
		// agree.
		PlayerPrefs.SetInt (buildingName + BUILDING_LEVEL, buildingLevel + 1);
		buildingLevel = PlayerPrefs.GetInt (buildingName + BUILDING_LEVEL, 0);
		buildingImage.sprite = buildingImages [buildingLevel];
		isUnderConstruction = false;
		timerText.gameObject.SetActive (false);
		PlayerPrefs.SetInt (buildingName + UNDER_CONSTRUCTION, 0);
		if (OnUpgradeComplete != null) {
			OnUpgradeComplete (this);
		}
	}

	/// <summary>
	/// Subclasses override this; the model manager calls it from its OnUpgradeComplete handler.
	/// </summary>
	public virtual void UpdateComplete ()
	{
		
	}

	public int GetBuildingLevel ()
	{
		return buildingLevel;
	}

}
