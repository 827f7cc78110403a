using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;
using System;
using System.Net;

/// <summary>
/// Holds the game settings. parseDefaultXML fills the structs assigned in the Inspector from
/// defaultXml, then starts DownloadDataBase.
/// </summary>
public class AirlineDataBase : MonoBehaviour
{
	/// <summary>
	/// This is set in Awake, so other scripts can read it only after this object has awoken.
	/// </summary>
	public static AirlineDataBase instance;

	public BuildingDataStruct[] structToUse;
	public PilotsDataStruct pilotsStructToUse;
	public PlanesDataStruct planesStructToUse;
	public FlightTimeDataStruct[] flightTimesStructToUse;
	public TextAsset defaultXml;

	private string pilotsPath = "//Database/Strings/Pilots";
	private string planesPath = "//Database/Strings/Planes";
	private string flightTimesPath = "//Database/Strings/FlightTimes";

	private int numberOfDestinations = 10;
	private string url = "https://storage.example/database/textXmLv2.xml";

	void Awake ()
	{
		instance = this;
		parseDefaultXML ();
	}

	/// <summary>
	/// Coroutine. The callback runs once on each exit: no connection, a failed download, or after
	/// the downloaded file is parsed (or, when it does not parse, after the bundled values are back).
	/// </summary>
	public IEnumerator DownloadDataBase (Action callback = null)
	{
		// GetHtmlFromUri blocks the calling thread until it answers or times out. An empty result
		// means the request threw, timed out or returned a status outside 200–298: no connection.
		string HtmlText = GetHtmlFromUri ("http://google.com");

		if (HtmlText == "") {
			Debug.Log ("no connection");
			if (callback != null)
				callback ();
		} else {
			Debug.Log ("downloading");
			WWW download = new WWW (url);

			while (!download.isDone) {
				// Yielding the WWW itself makes Unity resume this coroutine once the request
				// completes.
				yield return download;
			}

			// A download that finished with zero bytes or an error status is handled as a failure.
			if (download.isDone && download.bytesDownloaded > 0 && string.IsNullOrEmpty (download.error)) {
				Debug.Log ("finishdownloading");
				string xml = download.text;

				try {
					parseXml (xml);
				} catch (Exception e) {
					// A file that does not read as the database goes back to the bundled values.
					Debug.Log ("download failed: " + e.Message);
					parseXml (defaultXml.text);
				}
				if (callback != null)
					callback ();
			} else {
				Debug.Log ("download failed");
				if (callback != null)
					callback ();
			}
		}
	}

	public void parseDefaultXML (Action callback = null)
	{
		parseXml (defaultXml.text);

		// The download starts only after the bundled values are in place, so the defaults exist
		// even when there is no connection.
		StartCoroutine (DownloadDataBase (callback));
	}

	/// <summary>
	/// Values are read by position, each from the next sibling node, so the XML children must stay
	/// in the order read here. A value that fails to parse becomes 0. Every array written below
	/// must already be sized in the Inspector.
	/// </summary>
	void parseXml (string xml, Action callback = null)
	{
		XmlDocument xmldoc = new XmlDocument ();
		StringReader sr = new StringReader (xml);
		xmldoc.Load (sr);

		for (int i = 0; i < structToUse.Length; i++) {
			// Each building reads its name from the first child, then its cost, time and speed-up
			// values from the children that follow in a fixed order.
			XmlNodeList nodeList = xmldoc.SelectNodes (structToUse [i].xmlPathPattern);
			XmlNode node = nodeList [0].FirstChild;
			structToUse [i].name = node.InnerXml;
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].upgradeCosts [0]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].upgradeCosts [1]);
			node = node.NextSibling;
		
			int.TryParse (node.InnerXml, out structToUse [i].upgradeCosts [2]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].upgradeCosts [3]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].upgradeCosts [4]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].upgradeTimes [0]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].upgradeTimes [1]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].upgradeTimes [2]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].upgradeTimes [3]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].upgradeTimes [4]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].speedUpCosts [0]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].speedUpCosts [1]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].speedUpCosts [2]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].speedUpCosts [3]);
			node = node.NextSibling;

			int.TryParse (node.InnerXml, out structToUse [i].speedUpCosts [4]);
		}

		// The first five children are the minimum prices for indices 0–4 and the next five are the
		// maximum prices. Both arrays need at least five entries.
		XmlNodeList pilotNodes = xmldoc.SelectNodes (pilotsPath);
		XmlNode pilotNode = pilotNodes [0].FirstChild;

		for (int i = 0; i < 5; i++) {
			int.TryParse (pilotNode.InnerXml, out pilotsStructToUse.minPrices [i]);
			pilotNode = pilotNode.NextSibling;
		}
		for (int i = 0; i < 5; i++) {
			int.TryParse (pilotNode.InnerXml, out pilotsStructToUse.maxPrices [i]);
			pilotNode = pilotNode.NextSibling;
		}

		// There is one child per plane, read in the same order as the fields of PlanesDataStruct.
		XmlNodeList planeNodes = xmldoc.SelectNodes (planesPath);
		XmlNode planeNode = planeNodes [0].FirstChild;
		int.TryParse (planeNode.InnerXml, out planesStructToUse.priceDash);
		planeNode = planeNode.NextSibling;
		int.TryParse (planeNode.InnerXml, out planesStructToUse.priceDC93);
		planeNode = planeNode.NextSibling;
		int.TryParse (planeNode.InnerXml, out planesStructToUse.priceB707);
		planeNode = planeNode.NextSibling;
		int.TryParse (planeNode.InnerXml, out planesStructToUse.priceB727);
		planeNode = planeNode.NextSibling;
		int.TryParse (planeNode.InnerXml, out planesStructToUse.priceA320);
		planeNode = planeNode.NextSibling;
		int.TryParse (planeNode.InnerXml, out planesStructToUse.priceB737);
		planeNode = planeNode.NextSibling;
		int.TryParse (planeNode.InnerXml, out planesStructToUse.priceA330);
		planeNode = planeNode.NextSibling;
		int.TryParse (planeNode.InnerXml, out planesStructToUse.priceB757);
		planeNode = planeNode.NextSibling;
		int.TryParse (planeNode.InnerXml, out planesStructToUse.priceB787);
		planeNode = planeNode.NextSibling;
		int.TryParse (planeNode.InnerXml, out planesStructToUse.priceB747);
		planeNode = planeNode.NextSibling;
		int.TryParse (planeNode.InnerXml, out planesStructToUse.priceA380);

		XmlNodeList flightTimeNodes = xmldoc.SelectNodes (flightTimesPath);
		XmlNode flightTimeNode = flightTimeNodes [0].FirstChild;
		for (int i = 0; i < flightTimesStructToUse.Length; i++) {
			int.TryParse (flightTimeNode.InnerXml, out flightTimesStructToUse [i].flightTime);
			// The loop advances only between entries, so it never steps past the last child read.
			// The XML needs at least as many children as flightTimesStructToUse has entries.
			if (i != flightTimesStructToUse.Length - 1)
				flightTimeNode = flightTimeNode.NextSibling;
		}

		if (callback != null)
			callback ();
	}

	/// <summary>
	/// On success this returns the first 80 characters of the response body. If the body is
	/// shorter, the unread slots stay '\0' and are still appended, so a successful result is always
	/// 80 characters long. Any exception, a timeout included, gives an empty string.
	/// </summary>
	public string GetHtmlFromUri (string resource)
	{
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create (resource);
		// The probe runs on the main thread: a stalled network must not hold the game for long.
		req.Timeout = 5000;
		try {
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse ()) {
				// The upper bound is exclusive, so status 299 counts as a failure.
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				if (isSuccess) {
					using (StreamReader reader = new StreamReader (resp.GetResponseStream ())) {
						//We are limiting the array to 80 so we don't have
						//to parse the entire html document feel free to 
						//adjust (probably stay under 300)
						char[] cs = new char[80];
						reader.Read (cs, 0, cs.Length);
						foreach (char ch in cs) {
							html += ch;
						}
					}
				}
			}
		} catch {
			return string.Empty;
		}
		return html;
	}

	[System.Serializable]
	public struct FlightTimeDataStruct
	{
		/// <summary>
		/// Unity serializes an enum by its integer value, so reordering DESTINATION_ENUM changes
		/// which destination saved data points to.
		/// </summary>
		public BuildingComunication.DESTINATION_ENUM destination;
		public int flightTime;

		public FlightTimeDataStruct (BuildingComunication.DESTINATION_ENUM des, int flightT)
		{
			destination = des;
			flightTime = flightT;
		}
	}

	[System.Serializable]
	public struct BuildingDataStruct
	{
		public string xmlPathPattern;
		public string name;
		public int[] upgradeCosts;
		public int[] upgradeTimes;
		public int[] speedUpCosts;
	}

	[System.Serializable]
	public struct PilotsDataStruct
	{
		public string xmlPathPattern;
		public int[] minPrices;
		public int[] maxPrices;
	}

	[System.Serializable]
	public struct PlanesDataStruct
	{
		public int priceDash;
		public int priceDC93;
		public int priceB707;
		public int priceB727;
		public int priceA320;
		public int priceB737;
		public int priceA330;
		public int priceB757;
		public int priceB787;
		public int priceB747;
		public int priceA380;
	}
}
