/*
 * Creates the five buildings in Start, giving each its sprites, image, animation images,
 * construction sprite and timer text from the view manager. An endless coroutine then ticks every
 * building's upgrade timer once per frame. While enabled, it subscribes to the static completion
 * event and forwards each finished building to that building's UpdateComplete hook. Creating the
 * buildings in Start relies on the view manager and the database instances having been set in
 * their Awake calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuildingModelManager : MonoBehaviour
{
	public static BuildingModelManager instance;

	public BuildingAcademy academyBuilding;
	public BuildingHangar hangarBuilding;
	public BuildingComunication comunicationBuilding;
	public BuildingTerminal terminalBuilding;
	public BuildingRunway runwayBuilding;

	/// <summary>
	/// Order is academy, hangar, communication, terminal, runway; it is read only by the timer
	/// loop.
	/// </summary>
	private BuildingBase[] buildingsArray;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		InitBuildings ();
	}

	void OnEnable ()
	{
		// Subscribing in OnEnable and unsubscribing in OnDisable keeps the static event from
		// calling a disabled manager.
		BuildingBase.OnUpgradeComplete += OnUpdateComplete;
	}

	void OnDisable ()
	{
		BuildingBase.OnUpgradeComplete -= OnUpdateComplete;
	}

	/// <summary>
	/// Dispatches to the subclass override: communication rebuilds its destinations and the hangar
	/// adds plane slots.
	/// </summary>
	private void OnUpdateComplete (BuildingBase building)
	{
		building.UpdateComplete ();
	}

	public void InitBuildings ()
	{
		academyBuilding = new BuildingAcademy (BuildingViewManager.instance.academyBuldingSptires,
			BuildingViewManager.instance.academyBuldingImage,
			BuildingViewManager.instance.academyAnimationAssets,
			BuildingViewManager.instance.academyUnderConstruction,
			BuildingViewManager.instance.academyTimerText);

		hangarBuilding = new BuildingHangar (BuildingViewManager.instance.hangarBuldingSptires,
			BuildingViewManager.instance.hangarBuldingImage,
			BuildingViewManager.instance.hangarAnimationAssets,
			BuildingViewManager.instance.hangarUnderConstruction,
			BuildingViewManager.instance.hangarTimerText);

		comunicationBuilding = new BuildingComunication (BuildingViewManager.instance.comunicationBuldingSptires,
			BuildingViewManager.instance.comunicationBuldingImage,
			BuildingViewManager.instance.comunicationAnimationAssets,
			BuildingViewManager.instance.comunicationUnderConstruction,
			BuildingViewManager.instance.comunicationTimerText);

		terminalBuilding = new BuildingTerminal (BuildingViewManager.instance.terminalBuldingSptires,
			BuildingViewManager.instance.terminalBuldingImage,
			BuildingViewManager.instance.terminalAnimationAssets,
			BuildingViewManager.instance.terminalUnderConstruction,
			BuildingViewManager.instance.terminalTimerText);

		runwayBuilding = new BuildingRunway (BuildingViewManager.instance.runwayBuldingSptires,
			BuildingViewManager.instance.runwayBuldingImage,
			BuildingViewManager.instance.runwayAnimationAssets,
			BuildingViewManager.instance.runwayUnderConstruction,
			BuildingViewManager.instance.runwayTimerText);

		buildingsArray = new BuildingBase[5];

		buildingsArray [0] = academyBuilding;
		buildingsArray [1] = hangarBuilding;
		buildingsArray [2] = comunicationBuilding;
		buildingsArray [3] = terminalBuilding;
		buildingsArray [4] = runwayBuilding;

		// Started only after the array is filled, because the loop walks every element.
		StartCoroutine (HandleUpgrades ());
	}

	IEnumerator HandleUpgrades ()
	{
		while (true) {

			foreach (BuildingBase building in buildingsArray) {
				building.UpdateUpgradeTimer ();
			}

			// Resumes on the next frame, so the timer texts refresh every frame.
			yield return null;
		}
	}
}
