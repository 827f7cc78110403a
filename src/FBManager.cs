/*
 * Starts the Facebook SDK for the whole session, handles the login button, and shows the player's
 * first name and picture in the main menu once logged in. When the SDK is ready, FB.Init calls
 * SetInit, which passes the login state to DealWithFBMenus, as a successful AuthCallBack also
 * does. That method swaps the login button for the stats panel and sends two Graph requests. Their
 * answers land in DisplayUserName and DisplayProfilePic. Login taps and results are sent as
 * analytics events built from saved PlayerPrefs values.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine.UI;

public class FBManager : MonoBehaviour {


	void Awake()
    {
        // Kept across scene loads so the SDK callbacks still have a live receiver.
        DontDestroyOnLoad(this.gameObject);
     
        FB.Init(SetInit,onHideUnity);
        

    }
	// Use this for initialization
	void Start () {
		
	}

    void SetInit()
    {
        if(FB.IsLoggedIn)
        {
            Debug.Log("FB logged in");
        }
        else
        {
            Debug.Log("FB not logged in");
        }
        DealWithFBMenus(FB.IsLoggedIn);
    }

    void onHideUnity(bool isGameShowing)
    {
        if(!isGameShowing)
        {
            // Pauses the game while the SDK's interface covers it. Showing the game again sets the
            // scale to 1, not to any earlier value.
            Time.timeScale=0;
        }else
        {
            Time.timeScale=1;
        }
    }

    public void FBlogin()
    {
        List<string> perm=new List<string> ()
        {
           "email", "public_profile", "user_friends"
            
        };
        // Login is asynchronous, so the event below is logged at the tap, before AuthCallBack
        // learns the outcome.
        FB.LogInWithReadPermissions(perm, AuthCallBack);
        Dictionary<string,string> data = new Dictionary<string,string>();
        // Missing keys default to 0, except tier and activeMissions, which default to 1.
        data.Add("currentFlightHours",PlayerPrefs.GetFloat("time",0f).ToString());
        data.Add("currentMoney",PlayerPrefs.GetInt("money",0).ToString());
        data.Add("maxTierUnlocked",PlayerPrefs.GetInt("tier",1).ToString());
        data.Add("currentActiveMissions",PlayerPrefs.GetInt("activeMissions",1).ToString());
        data.Add("totalRealMoneySpent",PlayerPrefs.GetInt("moneySpent",0).ToString());
        data.Add("sessionNum",PlayerPrefs.GetInt("session",0).ToString());
        AnalyticsManager.LogEvent("fbLoginButton",data);
    }

    void HandleInvites(IAppRequestResult result)
    {
        if (result.Error == null && result.RawResult.Length>=5)
        {
            
        }

    }

    /// <summary>
    /// Logs socialLogin with status false on error or when the player cancels. Otherwise it
    /// refreshes the menu and logs true with the same fields.
    /// </summary>
    void AuthCallBack(IResult result)
    {
        if (result.Error != null || result.Cancelled)
        {
            Debug.Log(result.Error);
            Dictionary<string,string> datas = new Dictionary<string,string>();
            datas.Add("currentFlightHours",PlayerPrefs.GetFloat("time",0f).ToString());
            datas.Add("currentMoney",PlayerPrefs.GetInt("money",0).ToString());
            datas.Add("maxTierUnlocked",PlayerPrefs.GetInt("tier",1).ToString());
            datas.Add("currentActiveMissions",PlayerPrefs.GetInt("activeMissions",1).ToString());
            datas.Add("totalRealMoneySpent",PlayerPrefs.GetInt("moneySpent",0).ToString());
            datas.Add("sessionNum",PlayerPrefs.GetInt("session",0).ToString());
            datas.Add("socialLoginStatus","false");
            datas.Add("socialNetwork","Facebook");
            AnalyticsManager.LogEvent("socialLogin",datas);

        }
        else
        {
            DealWithFBMenus(FB.IsLoggedIn);
            Dictionary<string,string> datas = new Dictionary<string,string>();
            datas.Add("currentFlightHours",PlayerPrefs.GetFloat("time",0f).ToString());
            datas.Add("currentMoney",PlayerPrefs.GetInt("money",0).ToString());
            datas.Add("maxTierUnlocked",PlayerPrefs.GetInt("tier",1).ToString());
            datas.Add("currentActiveMissions",PlayerPrefs.GetInt("activeMissions",1).ToString());
            datas.Add("totalRealMoneySpent",PlayerPrefs.GetInt("moneySpent",0).ToString());
            datas.Add("sessionNum",PlayerPrefs.GetInt("session",0).ToString());
            datas.Add("socialLoginStatus","true");
            datas.Add("socialNetwork","Facebook");
            AnalyticsManager.LogEvent("socialLogin",datas);
        }
    }

    

    public void DealWithFBMenus(bool isLoggedIn)
    {
        

        // Expects objects named FBButton and FBStats carrying those components in mainMenu;
        // otherwise GameObject.Find returns null and GetComponent throws. In any other scene
        // neither branch runs.
        if(isLoggedIn && Application.loadedLevelName=="mainMenu")
        {
            // Both requests answer later, and their handlers look up FBStats again. If the scene
            // changes before they answer, that lookup finds nothing.
            FB.API("/me?fields=first_name", HttpMethod.GET, DisplayUserName);
            FB.API("/me/picture?type=square&hight=127&width=130", HttpMethod.GET, DisplayProfilePic);
            
            GameObject btn = GameObject.Find("FBButton").GetComponent<GetFBButton>().Btn;
            btn.SetActive(false);
            GameObject pic = GameObject.Find("FBStats").GetComponent<GetFBStats>().pic;
            GameObject txt = GameObject.Find("FBStats").GetComponent<GetFBStats>().txt;
            pic.SetActive(true);
            txt.SetActive(true);

        }else if(Application.loadedLevelName=="mainMenu")
        {
            GameObject btn = GameObject.Find("FBButton").GetComponent<GetFBButton>().Btn;
            btn.SetActive(true);
            GameObject pic = GameObject.Find("FBStats").GetComponent<GetFBStats>().pic;
            GameObject txt = GameObject.Find("FBStats").GetComponent<GetFBStats>().txt;
            pic.SetActive(false);
            txt.SetActive(false);
        }
    }

    void DisplayUserName(IResult result)
    {
        if(result.Error==null)
        {
            GameObject txtgm = GameObject.Find("FBStats").GetComponent<GetFBStats>().txt;
            Text txt = txtgm.GetComponent<Text>();

            // Reads the first_name field requested in DealWithFBMenus; the indexer throws if the
            // answer lacks it.
            txt.text ="Wellcome Back\nCaptain "+result.ResultDictionary["first_name"];
        }
    }

    void DisplayProfilePic(IGraphResult result)
    {
        if(result.Texture!=null)
        {   
            GameObject picgm = GameObject.Find("FBStats").GetComponent<GetFBStats>().pic;
            Image picImage = picgm.GetComponent<Image>();
            // The rect takes a 130 by 127 region from the bottom-left corner, so the texture must
            // be at least that size. The default Vector2 puts the pivot at the sprite's
            // bottom-left.
            picImage.sprite=Sprite.Create(result.Texture,new Rect(0,0,130,127),new Vector2());
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
}
