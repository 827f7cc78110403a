// Test helpers: each test starts the example host's scene set-ups afresh, as the program joins them.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public static class Play
{
	/// <summary>A new run: no objects, no PlayerPrefs, a seeded Random, then the scene loaded by name.</summary>
	public static void Start (string scene, int seed = 1)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.Reset ();
		Scenes.Register ();
		Random.InitState (seed);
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
