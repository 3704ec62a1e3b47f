// Stand-in for the Unity engine (not Unity itself): its object model, with only the members that
// the game's scripts and the host use. Nothing is rendered and no collision is detected.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Base of all engine objects; a destroyed object compares equal to null and converts to false.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return a ? ReferenceEquals (a, b) : !b;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		internal Object Copy ()
		{
			return (Object)MemberwiseClone ();
		}

		/// <summary>Takes effect at the end of the frame, or after t seconds of game time.</summary>
		public static void Destroy (Object obj, float t = 0f)
		{
			Engine.Destroy (obj, t);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject clone = Engine.Clone (original as GameObject);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone as T;
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject g in Engine.objects) {
				if (g.activeInHierarchy && g.GetComponent (type)) {
					return g.GetComponent (type);
				}
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool kept;

		public Transform transform { get; internal set; }

		/// <summary>A new object belongs to the loaded scene.</summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (g => g.activeInHierarchy && g.name == name);
		}

		/// <summary>Awake runs at once.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour) {
				Engine.Call ((MonoBehaviour)(Component)component, "Awake");
			}
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)(object)c;
				}
			}
			return default (T);
		}

		public Component GetComponent (Type type)
		{
			return components.Find (type.IsInstanceOfType);
		}

		/// <summary>Looks on this object first, then up its parents.</summary>
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found != null) {
					return found;
				}
			}
			return default (T);
		}

		/// <summary>Calls the named message on each of this object's scripts that has it.</summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour) {
					Engine.Call ((MonoBehaviour)c, methodName, value);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Base of the game's scripts. Their message methods (Awake, Start, Update, LateUpdate, OnGUI
	/// and those sent with SendMessage) are found by name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield at once; it stops with its object.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Run (this, routine);
		}
	}

	/// <summary>
	/// A child's position is its parent's plus its own offset, and likewise its angles; angles read
	/// back in 0..360.
	/// </summary>
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		Vector3 angles;

		/// <summary>Setting it keeps the world position and angles.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position, e = eulerAngles;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = p;
				eulerAngles = e;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 localEulerAngles {
			get { return angles; }
			set { angles = Wrap (value); }
		}

		public Vector3 eulerAngles {
			get { return parentTransform == null ? angles : Wrap (parentTransform.eulerAngles + angles); }
			set { angles = Wrap (parentTransform == null ? value : value - parentTransform.eulerAngles); }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler (eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		public Vector3 forward {
			get {
				float x = eulerAngles.x * MathF.PI / 180f, y = eulerAngles.y * MathF.PI / 180f;
				return new Vector3 (MathF.Sin (y) * MathF.Cos (x), -MathF.Sin (x), MathF.Cos (y) * MathF.Cos (x));
			}
			set {
				Vector3 d = value.normalized;
				eulerAngles = new Vector3 (-MathF.Asin (d.y) * 180f / MathF.PI, MathF.Atan2 (d.x, d.z) * 180f / MathF.PI, 0f);
			}
		}

		static Vector3 Wrap (Vector3 v)
		{
			return new Vector3 (Wrap (v.x), Wrap (v.y), Wrap (v.z));
		}

		static float Wrap (float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
