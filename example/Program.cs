// The example host: the part of the game that Unity plays. It registers the scene set-ups (Scenes.cs), reads the
// saved PlayerPrefs, loads "splash" (or the scene named on the command line), and turns typed commands into frames,
// taps, button clicks, keys and axes. PlayerPrefs are saved at the end for the next start.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	const string Usage = "commands: frames N | wait SECONDS | click OBJECT COMPONENT.METHOD [ARG] | touch OBJECT | key NAME | axis NAME VALUE | set OBJECT COMPONENT.FIELD VALUE | show | pref KEY | quit";

	static int Main (string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register ();
		Host.LoadPrefs (Environment.GetEnvironmentVariable ("AIRLINER_PREFS") ?? "playerprefs.json");
		Host.Load (args.Length > 0 ? string.Join (" ", args) : "splash");
		Host.Frame ();
		string line;
		while ((line = Console.ReadLine ()) != null && Run (line)) {
		}
		PlayerPrefs.Save ();
		return 0;
	}

	/// <summary>Words split on spaces; "double quotes" keep a name with spaces, such as "Main Camera".</summary>
	static List<string> Words (string line)
	{
		List<string> words = new List<string> ();
		string[] parts = line.Trim ().Split ('"');
		for (int i = 0; i < parts.Length; i++)
			if (i % 2 == 1)
				words.Add (parts [i]);
			else
				words.AddRange (parts [i].Split (new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
		return words;
	}

	static GameObject Object (string name)
	{
		GameObject go = GameObject.Find (name) ?? Host.FindAny (name);
		if (go == null)
			throw new ArgumentException ("no object named " + name);
		return go;
	}

	/// <summary>Runs one command; false ends the session. A tap, a click or a key is followed by one frame.</summary>
	static bool Run (string line)
	{
		List<string> w = Words (line);
		if (w.Count == 0 || w [0].StartsWith ("#"))
			return true;
		try {
			switch (w [0]) {
			case "quit":
				return false;
			case "frames":
				Host.Frames (int.Parse (w [1]));
				break;
			case "wait":
				Wait (float.Parse (w [1], CultureInfo.InvariantCulture));
				break;
			case "click":
				Host.Click (Object (w [1]), w [2], w.Count > 3 ? w [3] : null);
				Frame ();
				break;
			case "touch":
				Host.Tap (Object (w [1]));
				Frame ();
				break;
			case "key":
				Host.Key ((KeyCode)Enum.Parse (typeof(KeyCode), w [1], true));
				Frame ();
				break;
			case "axis":
				Host.Axis (w [1], float.Parse (w [2], CultureInfo.InvariantCulture));
				break;
			case "set":
				Host.Set (Object (w [1]), w [2], w [3]);
				break;
			case "show":
				Console.WriteLine ("scene: " + Application.loadedLevelName);
				GameObject plane = GameObject.Find ("Cube"), needle = GameObject.Find ("speedNeedleRotate");
				if (plane != null)
					Console.WriteLine ("  plane: x " + plane.transform.position.x.ToString ("F0") + ", height " + plane.transform.position.y.ToString ("F1")
						+ ", nose " + Mathf.DeltaAngle (0, plane.transform.eulerAngles.z).ToString ("F0")
						+ (needle != null ? ", needle " + Mathf.DeltaAngle (0, needle.transform.eulerAngles.z).ToString ("F0") : ""));
				foreach (Text t in Host.Active<Text> ().Where (t => t.text != ""))
					Console.WriteLine ("  " + t.name + ": " + t.text.Replace ("\n", " / "));
				foreach (Image i in Host.Active<Image> ().Where (i => i.sprite != null))
					Console.WriteLine ("  " + i.name + ": picture " + i.sprite.name);
				Console.WriteLine ("  open: " + string.Join (", ", Scenes.Hidden.Where (h => h.activeInHierarchy).Select (h => h.name)));
				break;
			case "pref":
				Console.WriteLine (w [1] + " = " + Pref (w [1]));
				break;
			default:
				Console.WriteLine (Usage);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine ("error: " + e.Message + "\n" + Usage);
		}
		return true;
	}

	/// <summary>One frame; when it changed the scene, one more, so that the new scene has started before the next
	/// input, as a player's first tap comes after the first frame.</summary>
	static void Frame ()
	{
		int loads = Host.Loads;
		Host.Frame ();
		if (Host.Loads != loads)
			Host.Frame ();
	}

	/// <summary>Frames in real time, 30 a second, as on a phone, so that what counts the clock (a building's
	/// upgrade, a mission's cooldown) moves with them.</summary>
	static void Wait (float seconds)
	{
		Stopwatch clock = Stopwatch.StartNew ();
		int count = (int)Math.Round (seconds / Time.frameTime);
		for (int i = 1; i <= count; i++) {
			Host.Frame ();
			int ahead = (int)(i * Time.frameTime * 1000 - clock.ElapsedMilliseconds);
			if (ahead > 0)
				Thread.Sleep (ahead);
		}
	}

	static string Pref (string key)
	{
		if (!PlayerPrefs.HasKey (key))
			return "(not set)";
		if (PlayerPrefs.GetString (key, "\0") != "\0")
			return "\"" + PlayerPrefs.GetString (key) + "\"";
		float f = PlayerPrefs.GetFloat (key, float.NaN);
		return float.IsNaN (f) ? PlayerPrefs.GetInt (key).ToString () : f.ToString (CultureInfo.InvariantCulture);
	}
}
