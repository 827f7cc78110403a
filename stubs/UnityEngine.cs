// Stand-in for the Unity engine (UnityEngine): the scene graph, components, messages, coroutines, PlayerPrefs,
// Input and Application, run by the small host in UnityHost.cs. A plain replacement so that the game's scripts run
// without Unity; not Unity's code. No rendering, physics or sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>A destroyed object compares equal to null and is false in a condition, as in Unity.</summary>
	public class Object
	{
		internal bool destroyed;
		string ownName;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = ReferenceEquals (a, null) || a.destroyed, bNull = ReferenceEquals (b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public override bool Equals (object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Unity copies the original with all its components and children. This stub instead
			// makes a new object that holds only a transform, is named with "(Clone)" and is
			// placed at the given pose. Asking for any T other than GameObject fails the cast.
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(object)copy;
		}

		/// <summary>Destroys at the end of this frame, or after t scaled seconds; null is ignored.</summary>
		public static void Destroy (Object obj, float t = 0f)
		{
			if (obj)
				Host.QueueDestroy (obj, Time.time + t);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null)
				go = go.transform.parent.gameObject;
			go.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep;
		internal bool asset;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			// Every new object gets a RectTransform here, where Unity gives a plain Transform. As
			// a result, GetComponent<RectTransform> finds one on every object in this stub.
			Add (new RectTransform ());
			Host.Created (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (value == active)
				return;
			List<GameObject> tree = Tree ();
			List<bool> before = tree.Select (g => g.activeInHierarchy).ToList ();
			active = value;
			for (int i = 0; i < tree.Count; i++)
				if (before [i] != tree [i].activeInHierarchy)
					Host.ActivationChanged (tree [i], !before [i]);
		}

		internal List<GameObject> Tree ()
		{
			List<GameObject> list = new List<GameObject> { this };
			foreach (Transform child in transform.children)
				list.AddRange (child.gameObject.Tree ());
			return list;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)(object)c;
			return default(T);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			Add (c);
			Host.ComponentAdded (c);
			return c;
		}

		internal void Add (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		/// <summary>Finds an active object of the loaded scenes by name.</summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in Host.Objects ())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject == null ? null : gameObject.transform; } }
		public override string name { get { return gameObject == null ? base.name : gameObject.name; } }
		internal bool awoken;

		public T GetComponent<T> ()
		{
			return gameObject == null ? default(T) : gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool started;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (awoken && gameObject != null && gameObject.activeInHierarchy)
					Host.Send (this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool Live { get { return isEnabled && awoken && !destroyed && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine up to its first yield now; the host resumes it after each frame's Update.</summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine co = new Coroutine (this, routine);
			Host.routines.Add (co);
			co.Step ();
			return co;
		}
	}

	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object waitFor;
		int waitFrame;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Ready ()
		{
			if (Host.frame <= waitFrame)
				return false;
			if (waitFor is WaitForSeconds)
				return Time.time >= ((WaitForSeconds)waitFor).until - 1e-5f;
			if (waitFor is WWW)
				return ((WWW)waitFor).isDone;
			return true;
		}

		internal void Step ()
		{
			try {
				if (routine.MoveNext ()) {
					object current = routine.Current;
					if (current is WaitForSeconds)
						((WaitForSeconds)current).until = Time.time + ((WaitForSeconds)current).seconds;
					waitFor = current;
					waitFrame = Host.frame;
					return;
				}
			} catch (Exception e) {
				Host.LogException (e, owner.GetType ().Name + " coroutine");
			}
			done = true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A child keeps its offset from its parent; rotation and scale are its own.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			// Unity applies the parent's rotation and scale to the local offset, but this stub
			// only adds the offset to the parent's position.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Transform parent {
			get { return parentTransform; }
		}

		public void SetParent (Transform p)
		{
			Vector3 world = position;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null)
				p.children.Add (this);
			position = world;
		}
	}

	public class RectTransform : Transform
	{
	}

	public class GUITexture : Behaviour
	{
		/// <summary>The pixel rectangle that HitTest checks.</summary>
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition)
		{
			return pixelInset.Contains (screenPosition);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class ConstantForce : Behaviour
	{
	}

	public class Animator : Behaviour
	{
	}

	public class LineRenderer : Component
	{
		readonly Vector3[] positions = new Vector3[2];
		public float startWidth = 1f;
		public float endWidth = 1f;

		public void SetPosition (int index, Vector3 position) { positions [index] = position; }
		public Vector3 GetPosition (int index) { return positions [index]; }

		public void SetWidth (float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}
	}

	/// <summary>No sound device here: playing makes no sound.</summary>
	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public float dopplerLevel = 1f;

		public void PlayOneShot (AudioClip clip, float volume = 1f)
		{
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored here, while Unity makes a texture of that size.
		/// </summary>
		public Texture2D (int width, int height)
		{
		}
	}

	public class Sprite : Object
	{
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			// This stub ignores the texture, rect and pivot and returns an empty sprite, while
			// Unity builds the sprite from that region of the texture.
			return new Sprite ();
		}
	}

	public class TextAsset : Object
	{
		public TextAsset (string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public static GUISkin skin { get; set; }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Host.Print (message == null ? "Null" : message.ToString ());
		}
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>Fed by the host: keys pressed this frame, axes as last set, touches held this frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static Touch[] held = new Touch[0];

		public static Touch[] touches { get { return held; } }
		public static int touchCount { get { return held.Length; } }
		public static Touch GetTouch (int index) { return held [index]; }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }

		public static float GetAxis (string axisName)
		{
			float v;
			return axes.TryGetValue (axisName, out v) ? v : 0f;
		}
	}

	/// <summary>A scene load happens at the end of the frame that asked for it.</summary>
	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name) { Host.pendingScene = name; }
		/// <summary>
		/// Here the async load returns nothing and switches at the end of the frame, just like
		/// LoadLevel. Unity instead returns an AsyncOperation and loads in the background.
		/// </summary>
		public static void LoadLevelAsync (string name) { Host.pendingScene = name; }
	}

	/// <summary>Typed values; a missing key, or one stored with another type, gives the default. Save writes the
	/// file that the host reads at start (Host.PrefsFile).</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();
		internal static Dictionary<string, float> floats = new Dictionary<string, float> ();
		internal static Dictionary<string, string> strings = new Dictionary<string, string> ();

		static T Get<T> (Dictionary<string, T> store, string key, T fallback)
		{
			T v;
			return store.TryGetValue (key, out v) ? v : fallback;
		}

		static void Set<T> (Dictionary<string, T> store, string key, T value)
		{
			ints.Remove (key);
			floats.Remove (key);
			strings.Remove (key);
			store [key] = value;
		}

		public static int GetInt (string key, int defaultValue = 0) { return Get (ints, key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0f) { return Get (floats, key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get (strings, key, defaultValue); }
		public static void SetInt (string key, int value) { Set (ints, key, value); }
		public static void SetFloat (string key, float value) { Set (floats, key, value); }
		public static void SetString (string key, string value) { Set (strings, key, value); }
		public static bool HasKey (string key) { return ints.ContainsKey (key) || floats.ContainsKey (key) || strings.ContainsKey (key); }

		public static void DeleteAll ()
		{
			ints.Clear ();
			floats.Clear ();
			strings.Clear ();
		}

		public static void Save ()
		{
			if (Host.PrefsFile != null)
				File.WriteAllText (Host.PrefsFile, JsonSerializer.Serialize (new object[] { ints, floats, strings }));
		}

		internal static void Load (string path)
		{
			DeleteAll ();
			if (!File.Exists (path))
				return;
			JsonElement[] parts = JsonSerializer.Deserialize<JsonElement[]> (File.ReadAllText (path));
			ints = parts [0].Deserialize<Dictionary<string, int>> ();
			floats = parts [1].Deserialize<Dictionary<string, float>> ();
			strings = parts [2].Deserialize<Dictionary<string, string>> ();
		}
	}

	/// <summary>A real HTTP GET, done in the background; isDone once it has answered or failed.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (30) };
		readonly System.Threading.Tasks.Task<byte[]> download;

		public WWW (string url)
		{
			download = client.GetByteArrayAsync (url);
		}

		public bool isDone { get { return download.IsCompleted; } }
		public int bytesDownloaded { get { return download.IsCompletedSuccessfully ? download.Result.Length : 0; } }
		public string text { get { return download.IsCompletedSuccessfully ? System.Text.Encoding.UTF8.GetString (download.Result) : ""; } }
		public string error { get { return download.IsFaulted ? download.Exception.GetBaseException ().Message : null; } }
	}
}
