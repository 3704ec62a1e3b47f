// Stand-in for the Unity engine (not Unity itself): the components, UI elements and assets that
// the game's scripts use. Art, clips and textures are blank placeholders: objects with a name.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear,
		Custom
	}

	/// <summary>Playing prints the clip's name.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public AudioRolloffMode rolloffMode;

		public void Play ()
		{
			Engine.Print ("sound: " + (clip ? clip.name : "no clip"));
		}

		public void Stop ()
		{
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>A non-kinematic body moves by its velocity each frame; there is no gravity.</summary>
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce (Vector3 force)
		{
			velocity += force;
		}
	}

	public class Collider : Behaviour
	{
	}

	public class MeshCollider : Collider
	{
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	/// <summary>What the host reports to OnCollisionEnter: the object struck and where.</summary>
	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class Renderer : Behaviour
	{
	}

	public class Animator : Behaviour
	{
	}

	/// <summary>Nothing is animated.</summary>
	public class Animation : Behaviour
	{
		public void Play ()
		{
		}

		public void Blend (string animation)
		{
		}

		public void CrossFade (string animation)
		{
		}
	}

	public class Camera : Behaviour
	{
		public Vector3 ScreenToViewportPoint (Vector3 position)
		{
			return new Vector3 (position.x / Screen.width, position.y / Screen.height, position.z);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite overrideSprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	/// <summary>The value stays within 0..maxValue.</summary>
	public class Slider : Behaviour
	{
		float current;
		public float maxValue = 1f;

		public float value {
			get { return current; }
			set { current = Mathf.Clamp (value, 0f, maxValue); }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public GameObject selectedObject;
	}
}
