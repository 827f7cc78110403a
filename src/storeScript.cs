using UnityEngine;

/// <summary>
/// Opens and closes the store screen over the map.
/// </summary>
public class storeScript : MonoBehaviour {

	public static storeScript instance;

	public GameObject storeCanvas;
	public GameObject mapCanvas;

	void Awake (){
		instance = this;
	}

	public void StoreButton (){
		mapLogic.instance.StoreOpen = true;
		storeCanvas.SetActive (true);
		mapCanvas.SetActive (false);
	}

	public void OkButton (){
		mapLogic.instance.StoreOpen = false;
		mapCanvas.SetActive (true);
		storeCanvas.SetActive (false);
	}
}
