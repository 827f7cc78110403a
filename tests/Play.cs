// Test helpers: each test starts the example host's scene set-ups afresh, as the program joins them.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public static class Play
{
	/// <summary>A new run: no objects, a seeded Random, only these PlayerPrefs ("key", value pairs: an int, a float or
	/// a string), then the scene loaded by name.</summary>
	public static void Start (string scene, params object[] prefs)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.Reset ();
		Scenes.Register ();
		Random.InitState (1);
		for (int i = 0; i < prefs.Length; i += 2) {
			string key = (string)prefs [i];
			if (prefs [i + 1] is int n) PlayerPrefs.SetInt (key, n);
			else if (prefs [i + 1] is float f) PlayerPrefs.SetFloat (key, f);
			else PlayerPrefs.SetString (key, (string)prefs [i + 1]);
		}
		Host.Load (scene);
	}

	public static GameObject Object (string name)
	{
		GameObject go = Host.FindAny (name);
		Assert.True (go != null, "no object named " + name);
		return go;
	}

	public static T Get<T> (string name)
	{
		return Object (name).GetComponent<T> ();
	}

	public static string Text (string name)
	{
		return Get<Text> (name).text;
	}

	public static bool Active (string name)
	{
		return Object (name).activeInHierarchy;
	}

	public static bool Logged (string part)
	{
		return Host.Log.Any (l => l.Contains (part));
	}

	/// <summary>No exception was logged by any message, coroutine, tap or click.</summary>
	public static void NoErrors ()
	{
		Assert.DoesNotContain (Host.Log, l => l.Contains ("Exception:"));
	}
}
