/*
 * Hangar building whose completed upgrades each add two plane slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingHangar : BuildingBase
{
    private const string bName = "HANGAR";

    private TransportPlane[] planes;

    private int planeSlots;

    public BuildingHangar(Sprite[] bSprites, Image bImg, Image[] animAssets, Sprite underC, Text txt) : base(bName, bSprites, bImg, animAssets, underC, txt)
    {
    }

    private void InitPlanes()
    {
    }

    public override void UpdateComplete()
    {
        // The saved slot count grows by two even when no plane manager instance exists.
        PlayerPrefs.SetInt("currentPlaneSpots", PlayerPrefs.GetInt("currentPlaneSpots", 0) + 2);
        if (TransportPlanesManager.instance != null)
        {
            TransportPlanesManager.instance.AddPlaneSlots(2);
        }
    }
}
