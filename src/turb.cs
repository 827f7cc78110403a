/*
 * Steps through a ring of five objects. Each pos method activates its own object and deactivates
 * the one before it, with pos1 turning off var5. Calling pos1 to pos5 in order moves the active
 * object along and wraps from var5 back to var1.
 */
using UnityEngine;

public class turb : MonoBehaviour {
    public GameObject var1;
    public GameObject var2;
    public GameObject var3;
    public GameObject var4;
    public GameObject var5;
	
	// Use this for initialization
	void Start () 
    {
		
	}

    void pos1()
    {
        var1.SetActive(true);
        var5.SetActive(false);
    }
    void pos2()
    {
        var2.SetActive(true);
        var1.SetActive(false);
    }
    void pos3()
    {
        var3.SetActive(true);
        var2.SetActive(false);
    }
    void pos4()
    {
        var4.SetActive(true);
        var3.SetActive(false);
    }
    void pos5()
    {
        var5.SetActive(true);
        var4.SetActive(false);
    }
    
    // Update is called once per frame
	void Update () 
    {
	    
	}
}
