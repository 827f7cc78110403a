using UnityEngine;

/// <summary>
/// One pilot of the academy: a name, a picture and a rank. A new pilot starts at rank 1.
/// </summary>
public class PilotBase
{
	private string pilotName;
	private Sprite pilotSprite;
	private int pilotRank;

	public PilotBase (string name, Sprite sprite)
	{
		pilotName = name;
		pilotSprite = sprite;
		pilotRank = 1;
	}

	public string GetPilotName ()
	{
		return pilotName;
	}

	public int GetPilotRank ()
	{
		return pilotRank;
	}
}
