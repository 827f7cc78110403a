/*
 * Academy building: it hands its fixed name to the shared building base, which loads its upgrade
 * data and restores its saved level. It builds pilots by pairing a generated name with a sprite
 * chosen at random from pilotSprites. Its upgrade-completion hook does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BuildingAcademy : BuildingBase
{
	private NameGenerator nameGenerator;

	private const string bName = "ACADEMY";
	private const string PILOT_SLOTS = "pilotSlots";

	private PilotBase[] pilots;
	private Sprite[] pilotSprites;

	private int pilotSlots;
	private int maxPilots = 5;

	/// <summary>
	/// The base constructor runs first, so nameGenerator is still null while the base restores
	/// level and construction state.
	/// </summary>
	public BuildingAcademy (Sprite[] bSprites, Image bImg, Image[] animAssets, Sprite underC, Text txt) : base (bName, bSprites, bImg, animAssets, underC, txt)
	{
		nameGenerator = new NameGenerator ();
	}

	/// <summary>
	/// Fills all maxPilots (5) slots with new pilots. pilotSprites must be assigned and non-empty
	/// before this runs.
	/// </summary>
	private void InitPilots ()
	{
		pilots = new PilotBase[maxPilots];

		for (int i = 0; i < maxPilots; i++) {
			pilots [i] = GeneratePilot ();
		}
	}

	public override void UpdateComplete ()
	{
	}

	private PilotBase GeneratePilot ()
	{
		return new PilotBase (nameGenerator.GenerateName (), GeneratePilotSprite ());
	}

	private Sprite GeneratePilotSprite ()
	{
		// Random.Range with int arguments excludes the upper bound, so the index stays inside the
		// array; an empty array gives index 0 and the lookup throws.
		int randomIndex = UnityEngine.Random.Range (0, pilotSprites.Length);
		return pilotSprites [randomIndex];
	}
}
