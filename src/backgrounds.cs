using UnityEngine;

/// <summary>
/// The second background and foreground of a flight level. logicS raises them when a continue
/// moves the plane back before the descent point.
/// </summary>
public class backgrounds : MonoBehaviour {

	public GameObject background2;
	public GameObject forground2;
	public bool background2active;
	public bool forground2active;
}
