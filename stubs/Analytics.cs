// Stands in for the analytics services (Prime31 Flurry plugin and the game's AnalyticsManager).
// A plain stand-in: each event is written to the log, nothing is sent.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31 {

	/// <summary>
	/// Logs each Flurry event.
	/// </summary>
	public static class FlurryAnalytics {

		public static void logEvent (string eventName)
		{
			Debug.Log ("analytics: " + eventName);
		}
	}
}

/// <summary>
/// Logs each event with its parameters on one line.
/// </summary>
public static class AnalyticsManager {

	public static void LogEvent (string eventName, Dictionary<string, string> parameters)
	{
		List<string> pairs = new List<string> ();
		foreach (KeyValuePair<string, string> p in parameters) {
			pairs.Add (p.Key + "=" + p.Value);
		}
		Debug.Log ("analytics: " + eventName + " {" + string.Join (", ", pairs) + "}");
	}
}
