// Stand-in for the Unity engine (not Unity itself): its value types and maths, with only the
// members that the game's scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0f, 0f, 1f); } }

		public Vector3 normalized {
			get {
				float length = MathF.Sqrt (x * x + y * y + z * z);
				// Any nonzero length is divided out here, unlike Unity, which returns the zero
				// vector when the length is below about 1e-5.
				return length == 0f ? this : this * (1f / length);
			}
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static bool operator == (Vector3 a, Vector3 b)
		{
			// Components must match exactly, unlike Unity, which counts two vectors as equal when
			// they differ by less than about 1e-5.
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator != (Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return new Vector3 (Mathf.Lerp (a.x, b.x, t), Mathf.Lerp (a.y, b.y, t), Mathf.Lerp (a.z, b.z, t));
		}
	}

	/// <summary>Kept as its Euler angles; Lerp takes the shorter way round on each axis.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			Vector3 from = a.eulerAngles, to = b.eulerAngles;
			return Euler (new Vector3 (LerpAngle (from.x, to.x, t), LerpAngle (from.y, to.y, t), LerpAngle (from.z, to.z, t)));
		}

		static float LerpAngle (float a, float b, float t)
		{
			float delta = ((b - a) % 360f + 540f) % 360f - 180f;
			return a + delta * Mathf.Clamp (t, 0f, 1f);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1f, 1f, 1f); } }

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		/// <summary>t is clamped to 0..1.</summary>
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp (t, 0f, 1f);
		}
	}
}
