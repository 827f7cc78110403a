// Stand-in for the Unity engine's player loop: the host that loads the registered scene set-ups, runs frames
// (Start, FixedUpdate, Update, coroutines, OnGUI, timed destroys, scene changes), sends messages by name and feeds
// Input. A plain replacement for the example and the tests; not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();
		static Action<string> otherScenes;
		static bool building;
		internal static readonly List<Coroutine> routines = new List<Coroutine> ();
		internal static string pendingScene;
		internal static int frame;

		/// <summary>How many scenes have been loaded.</summary>
		public static int Loads;
		/// <summary>Where PlayerPrefs.Save writes; null keeps them in memory only.</summary>
		public static string PrefsFile;
		/// <summary>Every line that Debug.Log and the host printed since the last Reset.</summary>
		public static readonly List<string> Log = new List<string> ();

		public static void RegisterScene (string name, Action setUp) { scenes [name] = setUp; }
		/// <summary>The set-up for any scene name that has none of its own (the flight levels).</summary>
		public static void RegisterOtherScenes (Action<string> setUp) { otherScenes = setUp; }

		/// <summary>Reads PlayerPrefs from the file that the last run saved.</summary>
		public static void LoadPrefs (string path)
		{
			PrefsFile = path;
			PlayerPrefs.Load (path);
		}

		internal static void Print (string line)
		{
			Log.Add (line);
			Console.WriteLine (line);
		}

		internal static void LogException (Exception e, string where)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			string top = (e.StackTrace ?? "").Split ('\n') [0].Trim ();
			Print (e.GetType ().Name + ": " + e.Message + " (in " + where + ") " + top);
		}

		internal static IEnumerable<GameObject> Objects ()
		{
			return objects.Where (o => !o.destroyed && !o.asset).ToList ();
		}

		internal static void Created (GameObject go) { objects.Add (go); }

		/// <summary>An object kept out of the scene, as a prefab is: never found, updated or woken; Instantiate makes a bare copy.</summary>
		public static GameObject Asset (string name)
		{
			GameObject go = new GameObject (name);
			go.asset = true;
			return go;
		}

		/// <summary>Any object of the scene by name, active or not (for set-ups, button arguments and tests).</summary>
		public static GameObject FindAny (string name)
		{
			return Objects ().FirstOrDefault (o => o.name == name);
		}

		/// <summary>Calls a message by name, public or private, if the component has it; an exception is logged.</summary>
		internal static void Send (Component c, string message)
		{
			Type type = c.GetType ();
			string key = type.FullName + "." + message;
			MethodInfo m;
			if (!messages.TryGetValue (key, out m)) {
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages [key] = m;
			}
			if (m == null)
				return;
			try {
				m.Invoke (c, null);
			} catch (Exception e) {
				LogException (e, type.Name + "." + message);
			}
		}

		static void Wake (Component c)
		{
			if (c.awoken || c.destroyed)
				return;
			c.awoken = true;
			Send (c, "Awake");
			if (c is Behaviour && ((Behaviour)c).Live)
				Send (c, "OnEnable");
		}

		internal static void ComponentAdded (Component c)
		{
			if (!building && !c.gameObject.asset && c.gameObject.activeInHierarchy)
				Wake (c);
		}

		internal static void ActivationChanged (GameObject go, bool nowActive)
		{
			if (building || go.asset)
				return;
			foreach (Component c in go.components.ToList ()) {
				if (nowActive && !c.awoken)
					Wake (c);
				else if (c.awoken && c is Behaviour && ((Behaviour)c).enabled)
					Send (c, nowActive ? "OnEnable" : "OnDisable");
			}
		}

		internal static void QueueDestroy (Object obj, float at)
		{
			destroyQueue.Add (new KeyValuePair<Object, float> (obj, at));
		}

		static void DestroyNow (Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = (GameObject)obj;
			foreach (GameObject part in go.Tree ()) {
				foreach (Component c in part.components.ToList ()) {
					if (c is Behaviour && ((Behaviour)c).Live)
						Send (c, "OnDisable");
					c.destroyed = true;
				}
				part.destroyed = true;
				objects.Remove (part);
			}
			if (go.transform.parent != null)
				go.transform.parent.children.Remove (go.transform);
		}

		/// <summary>Every object not kept by DontDestroyOnLoad is destroyed, then the scene's set-up builds the new
		/// one; its active objects wake (Awake, OnEnable) once all are built, as a loaded scene does.</summary>
		public static void Load (string name)
		{
			pendingScene = null;
			foreach (GameObject go in objects.ToList ())
				if (!go.keep && go.transform.parent == null) {
					if (go.asset)
						objects.Remove (go);
					else
						DestroyNow (go);
				}
			Action setUp;
			if (!scenes.TryGetValue (name, out setUp) && otherScenes != null)
				setUp = () => otherScenes (name);
			if (setUp == null) {
				Print ("Scene '" + name + "' couldn't be loaded: no set-up is registered for it");
				return;
			}
			Application.loadedLevelName = name;
			Loads++;
			building = true;
			try {
				setUp ();
			} catch (Exception e) {
				LogException (e, "set-up of " + name);
			} finally {
				building = false;
			}
			foreach (GameObject go in Objects ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToList ())
						Wake (c);
		}

		static List<Behaviour> LiveBehaviours ()
		{
			return Objects ().Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Behaviour> ()).Where (b => b.Live).ToList ();
		}

		static void SendToLive (List<Behaviour> list, string message)
		{
			foreach (Behaviour b in list)
				if (b.Live)
					Send (b, message);
		}

		/// <summary>One frame of 1/30 s.</summary>
		public static void Frame ()
		{
			frame++;
			Time.time += Time.deltaTime;
			foreach (Behaviour b in LiveBehaviours ())
				if (!b.started && b.Live) {
					b.started = true;
					Send (b, "Start");
				}
			if (Time.timeScale > 0f)
				SendToLive (LiveBehaviours (), "FixedUpdate");
			SendToLive (LiveBehaviours (), "Update");
			foreach (Coroutine co in routines.ToList ()) {
				if (co.done)
					continue;
				if (co.owner.destroyed || (co.owner.gameObject != null && !co.owner.gameObject.activeInHierarchy))
					co.done = true;
				else if (co.Ready ())
					co.Step ();
			}
			routines.RemoveAll (co => co.done);
			SendToLive (LiveBehaviours (), "OnGUI");
			foreach (KeyValuePair<Object, float> item in destroyQueue.ToList ())
				if (item.Value <= Time.time + 1e-5f) {
					destroyQueue.Remove (item);
					DestroyNow (item.Key);
				}
			Input.down.Clear ();
			Input.held = new Touch[0];
			if (pendingScene != null)
				Load (pendingScene);
		}

		public static void Frames (int count)
		{
			for (int i = 0; i < count; i++)
				Frame ();
		}

		/// <summary>Runs the frames of that many seconds of game time at the present timeScale (real frames when paused).</summary>
		public static void Wait (float seconds)
		{
			Frames (Math.Max (1, (int)Math.Ceiling (seconds / Time.frameTime - 1e-4)));
		}

		/// <summary>A tap: OnMouseDown on the object's scripts, and a touch held on its GUITexture for the next frame.</summary>
		public static void Tap (GameObject go)
		{
			GUITexture gui = go.GetComponent<GUITexture> ();
			if (gui != null)
				Input.held = new[] { new Touch { position = new Vector2 (gui.pixelInset.x + gui.pixelInset.width / 2, gui.pixelInset.y + gui.pixelInset.height / 2) } };
			foreach (Component c in go.components.ToList ())
				if (c is Behaviour && ((Behaviour)c).Live)
					Send (c, "OnMouseDown");
		}

		public static void Key (KeyCode key) { Input.down.Add (key); }
		public static void Axis (string name, float value) { Input.axes [name] = value; }

		static object Member (object target, string name)
		{
			Type t = target.GetType ();
			FieldInfo f = t.GetField (name, BindingFlags.Instance | BindingFlags.Public);
			if (f != null)
				return f.GetValue (target);
			PropertyInfo p = t.GetProperty (name, BindingFlags.Instance | BindingFlags.Public);
			if (p == null)
				throw new MissingMemberException (t.Name, name);
			return p.GetValue (target);
		}

		/// <summary>Walks "Component.member.member" on an object to the object that holds the last name.</summary>
		static object Holder (GameObject go, string[] path)
		{
			object target = go.components.FirstOrDefault (c => c.GetType ().Name == path [0]);
			if (target == null)
				throw new ArgumentException (go.name + " has no " + path [0]);
			for (int i = 1; i < path.Length - 1; i++)
				target = Member (target, path [i]);
			return target;
		}

		static object Convert (string text, Type type)
		{
			if (type == typeof(GameObject)) {
				GameObject found = FindAny (text);
				if (found == null)
					throw new ArgumentException ("no object named " + text);
				return found;
			}
			if (type == typeof(string))
				return text;
			return System.Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
		}

		/// <summary>Calls a handler with no argument or one, as a UI button's OnClick or an animation event does; "Component.Method" or
		/// a dotted path through fields such as "BuildingModelManager.academyBuilding.UpgradeBuilding". An exception
		/// is logged, as in Unity.</summary>
		public static object Click (GameObject go, string path, string argument = null)
		{
			try {
				string[] parts = path.Split ('.');
				object target = Holder (go, parts);
				int given = argument == null ? 0 : 1;
				MethodInfo m = target.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault (x => x.Name == parts [parts.Length - 1]
					&& x.GetParameters ().Length >= given && x.GetParameters ().Count (p => !p.IsOptional) <= given);
				if (m == null)
					throw new MissingMethodException (target.GetType ().Name, parts [parts.Length - 1]);
				object[] args = m.GetParameters ().Select ((p, i) => i < given ? Convert (argument, p.ParameterType) : p.DefaultValue).ToArray ();
				return m.Invoke (target, args);
			} catch (Exception e) {
				LogException (e, "click " + go.name + " " + path);
				return null;
			}
		}

		/// <summary>Sets a public field or property, as the inspector or a UI control does ("Slider.value").</summary>
		public static void Set (GameObject go, string path, string value)
		{
			try {
				string[] parts = path.Split ('.');
				object target = Holder (go, parts);
				string name = parts [parts.Length - 1];
				FieldInfo f = target.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.Public);
				if (f != null)
					f.SetValue (target, Convert (value, f.FieldType));
				else {
					PropertyInfo p = target.GetType ().GetProperty (name, BindingFlags.Instance | BindingFlags.Public);
					if (p == null)
						throw new MissingMemberException (target.GetType ().Name, name);
					p.SetValue (target, Convert (value, p.PropertyType));
				}
			} catch (Exception e) {
				LogException (e, "set " + go.name + " " + path);
			}
		}

		/// <summary>The components of a kind that are on screen (active, enabled), such as the Texts.</summary>
		public static List<T> Active<T> () where T : Behaviour
		{
			return LiveBehaviours ().OfType<T> ().ToList ();
		}

		/// <summary>Back to a new start, for the tests: no objects, no PlayerPrefs, time and input cleared.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToList ())
				if (go.transform.parent == null)
					DestroyNow (go);
			objects.Clear ();
			routines.Clear ();
			destroyQueue.Clear ();
			pendingScene = null;
			PrefsFile = null;
			PlayerPrefs.DeleteAll ();
			Time.timeScale = 1f;
			Time.time = 0f;
			Input.down.Clear ();
			Input.axes.Clear ();
			Input.held = new Touch[0];
			Application.loadedLevelName = null;
			GUI.skin = null;
			Log.Clear ();
		}
	}
}
