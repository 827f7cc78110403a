/*
 * Communication building that decides which destinations may be flown to from its level. Each
 * level adds destinations on top of those unlocked by lower levels. The list is built in the
 * constructor and rebuilt from the current level whenever an upgrade completes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuildingComunication : BuildingBase
{
    public enum DESTINATION_ENUM
    {
        USA,
        BRAZIL,
        FRANCE,
        RUSSIA,
        ISRAEL,
        DUBAI,
        CHINA,
        JAPAN,
        UK,
        INDIA
    }

    private List<DESTINATION_ENUM> availableDestinations;

    private const string bName = "COMUNICATION";

    public BuildingComunication(Sprite[] bSprites, Image bImg, Image[] animAssets, Sprite underC, Text txt) : base(bName, bSprites, bImg, animAssets, underC, txt)
    {
        InitDestination();
    }

    /// <summary>
    /// Cumulative checks: level 0 leaves the list empty, so no destination is valid; level 3 gives
    /// DUBAI, ISRAEL, FRANCE, RUSSIA and UK; level 5 gives all ten.
    /// </summary>
    private void InitDestination()
    {
        availableDestinations = new List<DESTINATION_ENUM>();

        int bLevel = GetBuildingLevel();

        if (bLevel >= 1)
        {
            availableDestinations.Add(DESTINATION_ENUM.DUBAI);
        }

        if (bLevel >= 2)
        {
            availableDestinations.Add(DESTINATION_ENUM.ISRAEL);

        }

        if (bLevel >= 3)
        {
            availableDestinations.Add(DESTINATION_ENUM.FRANCE);
            availableDestinations.Add(DESTINATION_ENUM.RUSSIA);
            availableDestinations.Add(DESTINATION_ENUM.UK);

        }

        if (bLevel >= 4)
        {
            availableDestinations.Add(DESTINATION_ENUM.BRAZIL);

            availableDestinations.Add(DESTINATION_ENUM.USA);
        }

        if (bLevel >= 5)
        {
            availableDestinations.Add(DESTINATION_ENUM.INDIA);

            availableDestinations.Add(DESTINATION_ENUM.CHINA);
            availableDestinations.Add(DESTINATION_ENUM.JAPAN);
        }
    }

    public void UpdateDestinations()
    {
        InitDestination();
    }

    /// <summary>
    /// True only for destinations unlocked by the level at the last rebuild.
    /// </summary>
    public bool IsDestinationValid(DESTINATION_ENUM des)
    {
        return availableDestinations.Contains(des);
    }

    /// <summary>
    /// FinishUpgrade has already saved the new level, so the rebuilt list includes the newly
    /// unlocked destinations.
    /// </summary>
    public override void UpdateComplete()
    {
        UpdateDestinations();
    }
}
