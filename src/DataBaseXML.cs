/*
 * Loads the game's tuning values (names, costs, multipliers, mission times, tier times, bonus,
 * video and skin amounts) from XML into a scene singleton. The values come first from the bundled
 * defaultXml asset, then from a downloaded file that overrides them. parseDefaultXML is the entry
 * point: it fills every field from the bundle and then starts DownloadDataBase. That coroutine
 * checks the connection with GetHtmlFromUri, downloads, and runs the same field mapping again
 * through parseXml. Both parsers read child elements by position, so the element order in the XML
 * acts as its schema.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;
using System;
using System.Net;
using System.Globalization;

public class DataBaseXML : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it stays null until this component has woken; a second instance in the
    /// scene replaces it.
    /// </summary>
    public static DataBaseXML instance;

    //values
    public int[] missionsTime;
    /// <summary>
    /// Each parse swaps in fresh arrays: four entries for bonus, video, skins and tiers, and ten
    /// for missionsTime. A reference kept from before a parse still shows the old numbers.
    /// </summary>
    public int[] bonusAmounts;
    public int[] videoAmounts;
    public int[] skinsAmounts;

    public float[] tierTime;
    

    //xmlpaths
    string missionsPath="//Database/Strings/Missions";
    /// <summary>
    /// XPath expressions. The leading // matches a Database element anywhere in the document, and
    /// only the first match is read.
    /// </summary>
    string bonusPath="//Database/Strings/Bonus";
    string videoPath="//Database/Strings/Video";
    string skinsPath="//Database/Strings/Skins";
    string tierPath="//Database/Strings/Tiers";

    
    /// <summary>
    /// Serialized entries, each with its own xmlPathPattern. Values set here act as fallbacks,
    /// because the parsers overwrite most fields only with positive numbers.
    /// </summary>
    public PopUpStruct[] structToUse;
    public MissionStruct[] missionStruct;


    [Serializable]
    public struct PopUpStruct{
        /// <summary>
        /// The element found here must have six children in this order: name, routeCost, costShow,
        /// multiplier, continueCost, flyCost. Extra children are ignored; with fewer, NextSibling
        /// gives null and the parse throws.
        /// </summary>
        public string xmlPathPattern;
        public string name;
        public int routeCost;
        /// <summary>
        /// Copied as raw inner markup and never parsed, so it can hold any text.
        /// </summary>
        public string costShow;
        public float multiplier;
        public int continueCost;
        /// <summary>
        /// Written with whatever the parse gives, so an unreadable value becomes 0 instead of
        /// keeping the earlier one.
        /// </summary>
        public int flyCost;
      
        
      
        
    }
    
    [Serializable]
    public struct MissionStruct{
        /// <summary>
        /// The element found here needs three children in order: name, multiplier, continueCost.
        /// </summary>
        public string xmlPathPattern;
        public string name;
        public float multiplier;
        public int continueCost;
      
        
    }
    

    /// <summary>
    /// Fetched only after the connection probe in DownloadDataBase returns a non-empty answer.
    /// </summary>
    string url="https://downloads.example/textXmLv2.xml";
    
    void Awake(){
         instance = this;
    }
    
	 /// <summary>
	 /// The callback runs on each exit: no connection, failed download, or after the downloaded file
	 /// is parsed (or, when it does not parse, after the bundled values are back).
	 /// </summary>
	 public IEnumerator DownloadDataBase(System.Action callback = null)
    {
        // A synchronous probe that blocks this frame until it answers, fails or times out. An empty
        // result means no usable connection.
        string html = GetHtmlFromUri("https://www.baidu.com/");
        if(html==string.Empty)
        {
            Debug.Log("no connection");
            if (callback != null)
                callback();
            yield break;
        }
        Debug.Log("downloading");
        // Yielding the WWW makes Unity resume the coroutine once the transfer completes, so the
        // loop below normally passes once.
        WWW www = new WWW(url);

        while (!www.isDone)
        {
            yield return www;
        }

        // With zero bytes or an error status, the values parsed from the bundled XML are kept.
        if (www.isDone && www.bytesDownloaded > 0 && string.IsNullOrEmpty(www.error))
        {
            Debug.Log("finishdownloading");

            string data = www.text;
            try
            {
                // Called without a callback; this coroutine runs the callback itself once the
                // parse or the fallback has finished.
                parseXml(data);
            }
            catch (Exception e)
            {
                // A file that does not read as the database goes back to the bundled values.
                Debug.Log("download failed: " + e.Message);
                // This full reparse of the bundle overwrites any partial values left by the failed
                // parse. If the bundle throws here as well, the exception leaves the coroutine and
                // the callback below is not reached.
                parseXml(defaultXml.text);
            }
            if (callback != null)
                callback();
            

        }else
        {
            Debug.Log("download failed");
            if (callback != null)
                callback();
        }
    }
    

    /// <summary>
    /// Fills every value from the bundled asset, then starts the download. The callback does not
    /// run here; it is handed to DownloadDataBase. StartCoroutine runs the coroutine up to its
    /// first yield at once, so the blocking probe (up to 5 seconds) happens inside this call. With
    /// no connection, the callback also runs before this method returns.
    /// </summary>
    public void parseDefaultXML(System.Action callback=null){
        string data = defaultXml.text;
        XmlDocument doc = new XmlDocument();
        // With no resolver, XmlDocument does not fetch DTDs or external entities named in the
        // text.
        doc.XmlResolver = null;
        using(StringReader sr= new StringReader(data))
        {
            doc.Load(sr);

        XmlNodeList nodeList;
        for( int i=0;i< structToUse.Length;i++)
        {
             nodeList = doc.SelectNodes(structToUse[i].xmlPathPattern);
             // nodeList[0] is null when the path matches nothing, and reading FirstChild then
             // throws; nothing in this method catches it. Children are read by position through
             // NextSibling, so an XML comment among them counts as a child and shifts every later
             // field.
             XmlNode node = nodeList[0].FirstChild;
             // InnerXml returns markup, so escaped characters stay escaped: a name written with
             // &amp; comes back as those five characters, not as &.
             structToUse[i].name=node.InnerXml;

             node = node.NextSibling;
             int routeCost = 0;
             Int32.TryParse(node.InnerXml,out routeCost);
             // Only a positive number replaces the serialized value. For example, "120" sets 120,
             // while "0", "-5" or "abc" keep the old cost.
             if(routeCost>0)
                structToUse[i].routeCost=routeCost;

             node = node.NextSibling;
             structToUse[i].costShow=node.InnerXml;

             node = node.NextSibling;
             float multiplier = 0f;
             // The file writes decimals with a dot, whatever the device's culture.
             float.TryParse(node.InnerXml,NumberStyles.Float,CultureInfo.InvariantCulture,out multiplier);
             if(multiplier>0f)
                structToUse[i].multiplier=multiplier;

             
             node = node.NextSibling;
             int continueCost =0;
             Int32.TryParse(node.InnerXml,out continueCost);
             if(continueCost >0)
                structToUse[i].continueCost=continueCost;

             node = node.NextSibling;
             Int32.TryParse(node.InnerXml,out structToUse[i].flyCost);

             



        
        }

         for( int i=0;i< missionStruct.Length;i++)
        {
             XmlNodeList missionNodeList = doc.SelectNodes(missionStruct[i].xmlPathPattern);
             // Same positional reading as for the pop-up entries, with three fields instead of
             // six.
             XmlNode node = missionNodeList[0].FirstChild;
             missionStruct[i].name=node.InnerXml;

             node = node.NextSibling;
             float multiplier = 0f;
             float.TryParse(node.InnerXml,NumberStyles.Float,CultureInfo.InvariantCulture,out multiplier);
             if(multiplier>0f)
                missionStruct[i].multiplier=multiplier;

             
             node = node.NextSibling;
             int continueCost =0;
             Int32.TryParse(node.InnerXml,out continueCost);
             if(continueCost >0)
                missionStruct[i].continueCost=continueCost;

             }

             // mission times
             nodeList = doc.SelectNodes(missionsPath);
             XmlNode missionTimeNode = nodeList[0].FirstChild;
             // The array is rebuilt, so the >0 check falls back to 0, not to an earlier value. The
             // element needs at least 10 children, or missionTimeNode becomes null and InnerXml throws.
             missionsTime=new int [10];
            
             for(int i=0;i<missionsTime.Length;i++)
             {
                    int x = 0;
                    Int32.TryParse(missionTimeNode.InnerXml,out x);
                    if(x>0)
                       missionsTime[i]= x;
                    missionTimeNode = missionTimeNode.NextSibling;
             }

             //tiers
              nodeList = doc.SelectNodes(tierPath);
             XmlNode tierNode = nodeList[0].FirstChild;
            // Needs four children. Here every entry takes the parsed value as it is, with no
            // positive check, so "0" or an unreadable entry gives 0.
            tierTime=new float [4];
             for(int i=0;i<tierTime.Length;i++)
             {
                    float x = 0;
                    
                    float.TryParse(tierNode.InnerXml,NumberStyles.Float,CultureInfo.InvariantCulture,out x);
                       tierTime[i]= x;
                   
                   
                    tierNode = tierNode.NextSibling;
             }

             //bonus
             nodeList = doc.SelectNodes(bonusPath);
             XmlNode bonusNode = nodeList[0].FirstChild;
            
             // Four children needed; only positive values are stored, so a bad entry leaves its
             // slot at 0 in the new array.
             bonusAmounts=new int [4];
            
             for(int i=0;i<bonusAmounts.Length;i++)
             {
                    int x = 0;
                    
                    Int32.TryParse(bonusNode.InnerXml,out x);
                    // Logs every value read, including the 0 that an unreadable entry produces.
                    Debug.Log("bonus : "+x);
                    if(x>0)
                       bonusAmounts[i]= x;
                   
                   
                    bonusNode = bonusNode.NextSibling;
             }

            //video
            nodeList = doc.SelectNodes(videoPath);
             XmlNode videoNode = nodeList[0].FirstChild;
            
             videoAmounts=new int [4];
            
             for(int i=0;i<videoAmounts.Length;i++)
             {
                    int x = 0;
                    Int32.TryParse(videoNode.InnerXml,out x);
                    if(x>0)
                       videoAmounts[i]= x;
                    videoNode = videoNode.NextSibling;
             }

             //skins
            nodeList = doc.SelectNodes(skinsPath);

             XmlNode skinNode = nodeList[0].FirstChild;
            
             skinsAmounts=new int [4];
            
             for(int i=0;i<skinsAmounts.Length;i++)
             {
                    int x = 0;
                    Int32.TryParse(skinNode.InnerXml,out x);
                    if(x>0)
                       skinsAmounts[i]= x;
                   
                    skinNode = skinNode.NextSibling;
             }

             // The download coroutine runs on this component. Disabling or destroying it stops the
             // coroutine, and the callback then never runs.
             StartCoroutine( DownloadDataBase(callback));

             
        

        

        }
      
        
       




    }
    
	 /// <summary>
	 /// Applies the same mapping as parseDefaultXML to the given text. It runs the callback itself
	 /// at the end and does not start a download, so the two methods cannot call each other in a
	 /// loop. Exceptions are not caught here; DownloadDataBase catches them.
	 /// </summary>
	 private void parseXml(string xml, System.Action callback=null)
    {
        
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        using(StringReader sr= new StringReader(xml))
        {
            doc.Load(sr);

        XmlNodeList nodeList;
        for( int i=0;i< structToUse.Length;i++)
        {
             nodeList = doc.SelectNodes(structToUse[i].xmlPathPattern);
             XmlNode node = nodeList[0].FirstChild;
             structToUse[i].name=node.InnerXml;

             node = node.NextSibling;
             int routeCost = 0;
             Int32.TryParse(node.InnerXml,out routeCost);
             if(routeCost>0)
                structToUse[i].routeCost=routeCost;

             node = node.NextSibling;
             structToUse[i].costShow=node.InnerXml;

             node = node.NextSibling;
             float multiplier = 0f;
             float.TryParse(node.InnerXml,NumberStyles.Float,CultureInfo.InvariantCulture,out multiplier);
             if(multiplier>0f)
                structToUse[i].multiplier=multiplier;

             
             node = node.NextSibling;
             int continueCost =0;
             Int32.TryParse(node.InnerXml,out continueCost);
             if(continueCost >0)
                structToUse[i].continueCost=continueCost;

             node = node.NextSibling;
             Int32.TryParse(node.InnerXml,out structToUse[i].flyCost);

             



        
        }

         for( int i=0;i< missionStruct.Length;i++)
        {
             XmlNodeList missionNodeList = doc.SelectNodes(missionStruct[i].xmlPathPattern);
             XmlNode node = missionNodeList[0].FirstChild;
             missionStruct[i].name=node.InnerXml;

             node = node.NextSibling;
             float multiplier = 0f;
             float.TryParse(node.InnerXml,NumberStyles.Float,CultureInfo.InvariantCulture,out multiplier);
             if(multiplier>0f)
                missionStruct[i].multiplier=multiplier;

             
             node = node.NextSibling;
             int continueCost =0;
             Int32.TryParse(node.InnerXml,out continueCost);
             if(continueCost >0)
                missionStruct[i].continueCost=continueCost;

             }

             // mission times
             nodeList = doc.SelectNodes(missionsPath);
             XmlNode missionTimeNode = nodeList[0].FirstChild;
             // Rebuilt even when the downloaded file is accepted, so any mission time missing from
             // it drops to 0 instead of keeping the bundled number.
             missionsTime=new int [10];
            
             for(int i=0;i<missionsTime.Length;i++)
             {
                    int x = 0;
                    Int32.TryParse(missionTimeNode.InnerXml,out x);
                    if(x>0)
                       missionsTime[i]= x;
                    missionTimeNode = missionTimeNode.NextSibling;
             }

             //tiers
              nodeList = doc.SelectNodes(tierPath);
             XmlNode tierNode = nodeList[0].FirstChild;
            tierTime=new float [4];
             for(int i=0;i<tierTime.Length;i++)
             {
                    float x = 0;
                    
                    float.TryParse(tierNode.InnerXml,NumberStyles.Float,CultureInfo.InvariantCulture,out x);
                       tierTime[i]= x;
                   
                   
                    tierNode = tierNode.NextSibling;
             }

             //bonus
             nodeList = doc.SelectNodes(bonusPath);
             XmlNode bonusNode = nodeList[0].FirstChild;
            
             bonusAmounts=new int [4];
            
             for(int i=0;i<bonusAmounts.Length;i++)
             {
                    int x = 0;
                    
                    Int32.TryParse(bonusNode.InnerXml,out x);
                    Debug.Log("bonus : "+x);
                    if(x>0)
                       bonusAmounts[i]= x;
                   
                   
                    bonusNode = bonusNode.NextSibling;
             }

            //video
            nodeList = doc.SelectNodes(videoPath);
             XmlNode videoNode = nodeList[0].FirstChild;
            
             videoAmounts=new int [4];
            
             for(int i=0;i<videoAmounts.Length;i++)
             {
                    int x = 0;
                    Int32.TryParse(videoNode.InnerXml,out x);
                    if(x>0)
                       videoAmounts[i]= x;
                    videoNode = videoNode.NextSibling;
             }

             //skins
            nodeList = doc.SelectNodes(skinsPath);

             XmlNode skinNode = nodeList[0].FirstChild;
            
             skinsAmounts=new int [4];
            
             for(int i=0;i<skinsAmounts.Length;i++)
             {
                    int x = 0;
                    Int32.TryParse(skinNode.InnerXml,out x);
                    if(x>0)
                       skinsAmounts[i]= x;
                   
                    skinNode = skinNode.NextSibling;
             }

             // DownloadDataBase passes no callback, so this branch is skipped on that path.
             if(callback!=null)
                callback();
        

        

        }
      
        
       



    }

	/// <summary>
	/// The bundled database. Both parseDefaultXML and the fallback in DownloadDataBase read it, so
	/// it must be assigned before either runs.
	/// </summary>
	public TextAsset defaultXml;

	
	  /// <summary>
	  /// Returns at most 80 characters of the body, or empty on any exception, a timeout included.
	  /// A non-2xx status that does not throw also returns empty.
	  /// </summary>
	  public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        // Create sits before the try, so a malformed address throws to the caller instead of
        // returning empty.
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        // The probe runs on the main thread: a stalled network must not hold the game for long.
        req.Timeout = 5000;
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                // The upper bound excludes 299 itself, so statuses 200 through 298 count as
                // success.
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document
                        char[] cs = new char[80];
                        // Read may fill fewer than 80 slots, but the loop below still appends all
                        // 80, the unfilled ones as '\0'. So any successful response, even one with
                        // an empty body, returns a non-empty string and counts as a connection.
                        reader.Read(cs, 0, cs.Length);
                        foreach(char ch in cs)
                        {
                            html +=ch;
                        }
                    }
                }
            }
        }
        catch
        {
            return string.Empty;
        }
        return html;
    }


}
