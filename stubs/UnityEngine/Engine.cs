// Stand-in for the Unity engine (not Unity itself): the player loop, scene loading and cloning,
// and the hooks (Engine) with which a host program plays Unity's part. Engine is not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Where Debug.Log and the device lines (sounds, screenshots, drawings, ads) go.</summary>
		public static TextWriter Out = Console.Out;

		/// <summary>The scene's objects in the order they were made; prefabs are not among them.</summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();

		static readonly Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>> ();
		internal static string pendingScene;
		internal static string sceneName = string.Empty;
		internal static int sceneIndex = -1;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
		}

		public static void Print (string line)
		{
			Out.WriteLine (line);
		}

		/// <summary>The builder runs when the scene is loaded by name or by build index.</summary>
		public static void Register (string name, int buildIndex, Action build)
		{
			scenes [name] = new KeyValuePair<int, Action> (buildIndex, build);
		}

		/// <summary>Takes the object and its children out of the scene: they are only cloned.</summary>
		public static GameObject Prefab (GameObject root)
		{
			objects.Remove (root);
			foreach (Transform child in root.transform.children) {
				Prefab (child.gameObject);
			}
			return root;
		}

		/// <summary>Starts afresh: no objects, time at 0, and PlayerPrefs read from the file (in memory when null).</summary>
		public static void Reset (string prefsFile)
		{
			foreach (GameObject g in objects.ToArray ()) {
				DestroyNow (g);
			}
			routines.Clear ();
			doomed.Clear ();
			pendingScene = null;
			Time.time = 0f;
			Time.timeScale = 1f;
			AudioListener.pause = false;
			Input.keyDown = KeyCode.None;
			PlayerPrefs.Open (prefsFile);
		}

		/// <summary>
		/// Runs one frame of the given length: Start, physics, Update, coroutines, LateUpdate, OnGUI,
		/// then the destroys and a pending scene load. True when a scene was loaded.
		/// </summary>
		public static bool Step (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour script in scripts) {
				if (Live (script) && !script.started) {
					script.started = true;
					Call (script, "Start");
				}
			}
			foreach (Rigidbody body in objects.SelectMany (g => g.components).OfType<Rigidbody> ().ToList ()) {
				if (!body.isKinematic && body.gameObject.activeInHierarchy) {
					body.transform.position += body.velocity * Time.deltaTime;
				}
			}
			Each (scripts, "Update");
			foreach (Routine routine in routines.ToArray ()) {
				if (!routine.owner) {
					routines.Remove (routine);
				} else if (Time.time >= routine.resumeAt) {
					Advance (routine);
				}
			}
			Each (scripts, "LateUpdate");
			Each (scripts, "OnGUI");
			List<KeyValuePair<Object, float>> due = doomed.FindAll (d => Time.time >= d.Value);
			doomed.RemoveAll (due.Contains);
			foreach (KeyValuePair<Object, float> d in due) {
				DestroyNow (d.Key);
			}
			Input.keyDown = KeyCode.None;
			Array.Clear (Input.mouseButtonDown, 0, 3);
			Array.Clear (Input.mouseButton, 0, 3);
			if (pendingScene == null) {
				return false;
			}
			LoadNow ();
			return true;
		}

		static bool Live (MonoBehaviour script)
		{
			return script && script.enabled && script.gameObject.activeInHierarchy;
		}

		static void Each (List<MonoBehaviour> scripts, string message)
		{
			foreach (MonoBehaviour script in scripts) {
				if (Live (script) && script.started) {
					Call (script, message);
				}
			}
		}

		/// <summary>Runs a script's code as Unity does: an exception is printed and the game goes on.</summary>
		public static void Guard (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				if (e is TargetInvocationException) {
					e = e.InnerException;
				}
				Print (e.GetType ().Name + ": " + e.Message);
			}
		}

		internal static void Call (MonoBehaviour script, string message, object argument = null)
		{
			MethodInfo method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				Guard (() => method.Invoke (script, method.GetParameters ().Length == 0 ? null : new[] { argument }));
			}
		}

		internal static void Run (MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add (routine);
			Advance (routine);
		}

		static void Advance (Routine routine)
		{
			bool more = false;
			Guard (() => more = routine.body.MoveNext ());
			WaitForSeconds wait = more ? routine.body.Current as WaitForSeconds : null;
			if (!more) {
				routines.Remove (routine);
			}
			routine.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
		}

		internal static void Destroy (Object target, float delay)
		{
			if (target) {
				doomed.Add (new KeyValuePair<Object, float> (target, Time.time + delay));
			}
		}

		static void DestroyNow (Object target)
		{
			if (!target) {
				return;
			}
			GameObject g = target as GameObject;
			Component part = target as Component;
			if (part != null) {
				part.destroyed = true;
				part.gameObject.components.Remove (part);
			} else if (g != null) {
				foreach (Transform child in g.transform.children.ToArray ()) {
					DestroyNow (child.gameObject);
				}
				if (g.transform.parent != null) {
					g.transform.parent.children.Remove (g.transform);
				}
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
				objects.Remove (g);
			}
		}

		internal static void Load (string name)
		{
			pendingScene = name;
		}

		internal static string SceneName (int buildIndex)
		{
			return scenes.First (s => s.Value.Key == buildIndex).Key;
		}

		/// <summary>Destroys the scene's objects but those kept by DontDestroyOnLoad, then builds the new scene.</summary>
		static void LoadNow ()
		{
			foreach (GameObject g in objects.ToArray ()) {
				Transform root = g.transform;
				while (root.parent != null) {
					root = root.parent;
				}
				if (!root.gameObject.kept) {
					DestroyNow (g);
				}
			}
			KeyValuePair<int, Action> scene;
			bool known = scenes.TryGetValue (pendingScene, out scene);
			sceneName = pendingScene;
			sceneIndex = known ? scene.Key : -1;
			if (known) {
				scene.Value ();
			}
			pendingScene = null;
		}

		/// <summary>
		/// Copies the object with its children and components, field values included; references
		/// that point inside the original point at the clone's own parts. Awake runs on the clone.
		/// </summary>
		internal static GameObject Clone (GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject root = Copy (original, map);
			root.name += "(Clone)";
			foreach (Object part in map.Values.ToArray ()) {
				if (part is MonoBehaviour) {
					Remap (part, map);
					Call ((MonoBehaviour)part, "Awake");
				}
			}
			return root;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> map)
		{
			GameObject g = (GameObject)original.Copy ();
			map [original] = g;
			g.components = new List<Component> ();
			foreach (Component c in original.components) {
				Component part = (Component)c.Copy ();
				part.gameObject = g;
				map [c] = part;
				g.components.Add (part);
				if (part is MonoBehaviour) {
					((MonoBehaviour)part).started = false;
				}
			}
			objects.Add (g);
			g.transform = (Transform)map [original.transform];
			g.transform.parentTransform = null;
			g.transform.children = new List<Transform> ();
			foreach (Transform child in original.transform.children) {
				Transform copy = Copy (child.gameObject, map).transform;
				copy.parentTransform = g.transform;
				g.transform.children.Add (copy);
			}
			return g;
		}

		static void Remap (Object part, Dictionary<Object, Object> map)
		{
			for (Type t = part.GetType (); t.Assembly != typeof (Object).Assembly; t = t.BaseType) {
				foreach (FieldInfo field in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue (part);
					Object target;
					if (value is Object && map.TryGetValue ((Object)value, out target)) {
						field.SetValue (part, target);
					} else if (value is Object[]) {
						Object[] items = (Object[])((Object[])value).Clone ();
						for (int i = 0; i < items.Length; i++) {
							if (items [i] is Object && map.TryGetValue (items [i], out target)) {
								items [i] = target;
							}
						}
						field.SetValue (part, items);
					}
				}
			}
		}
	}
}
