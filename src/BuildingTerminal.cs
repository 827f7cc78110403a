using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Terminal building. A finished upgrade does nothing beyond the base level change.
/// </summary>
public class BuildingTerminal : BuildingBase
{
    private const string bName = "TERMINAL";

    public BuildingTerminal(Sprite[] bSptires, Image bImg, Image[] animAssets, Sprite underC, Text txt) : base(bName, bSptires, bImg, animAssets, underC, txt)
    {
    }

    public override void UpdateComplete()
    {
    }
}
