/*
 * Runway building: it passes its fixed name to the shared base and does nothing extra when an
 * upgrade completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingRunway : BuildingBase
{
    private const string bName = "RUNWAY";

    public BuildingRunway(Sprite[] bSprites, Image bImg, Image[] animAssets, Sprite underC, Text txt) : base(bName, bSprites, bImg, animAssets, underC, txt)
    {
    }

    public override void UpdateComplete()
    {
    }
}
