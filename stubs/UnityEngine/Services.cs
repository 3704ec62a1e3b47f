// Stand-in for the Unity engine (not Unity itself): time, input, screen, application, saved
// preferences, logging, GUI drawing and scene management. What a device would show is printed.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>deltaTime and time are game time: real frame time scaled by timeScale.</summary>
	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }

		internal static float time;
	}

	/// <summary>WaitForSeconds counts game time, so a timeScale of 0 stalls it.</summary>
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public struct Touch
	{
	}

	/// <summary>Holds what the host sets for one frame; mousePosition stays.</summary>
	public static class Input
	{
		public static KeyCode keyDown;
		public static readonly bool[] mouseButtonDown = new bool[3];
		public static readonly bool[] mouseButton = new bool[3];
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetKeyDown (KeyCode key)
		{
			return key == keyDown;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return mouseButtonDown [button];
		}

		public static bool GetMouseButton (int button)
		{
			return mouseButton [button];
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class Application
	{
		/// <summary>True from a load call until the new scene is built.</summary>
		public static bool isLoadingLevel { get { return Engine.pendingScene != null; } }

		public static string loadedLevelName { get { return Engine.sceneName; } }

		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadLevel (string name)
		{
			Engine.Load (name);
		}

		public static void CaptureScreenshot (string filename)
		{
			Engine.Print ("screenshot: " + filename);
		}
	}

	/// <summary>Kept as key=value lines in the file that the host names, or in memory when none is named.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();
		static string file;

		internal static void Open (string path)
		{
			values.Clear ();
			file = path;
			if (path == null) {
				return;
			}
			if (!File.Exists (path)) {
				File.WriteAllText (path, string.Empty);
			}
			foreach (string line in File.ReadAllLines (path)) {
				int split = line.IndexOf ('=');
				if (split > 0) {
					values [line.Substring (0, split).Trim ()] = line.Substring (split + 1).Trim ();
				}
			}
		}

		/// <summary>0 for a missing key.</summary>
		public static int GetInt (string key)
		{
			string text;
			int value;
			return values.TryGetValue (key, out text) && int.TryParse (text, out value) ? value : 0;
		}

		public static float GetFloat (string key)
		{
			string text;
			float value;
			return values.TryGetValue (key, out text) && float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value.ToString (CultureInfo.InvariantCulture);
			if (file != null) {
				File.WriteAllLines (file, values.Select (v => v.Key + "=" + v.Value));
			}
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Print ("log: " + message);
		}
	}

	public enum ScaleMode
	{
		StretchToFill
	}

	public static class GUI
	{
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode)
		{
			Engine.Print ("draw: " + (image ? image.name : "no texture"));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene ()
		{
			return new Scene { buildIndex = Engine.sceneIndex };
		}

		public static void LoadScene (int sceneBuildIndex)
		{
			Engine.Load (Engine.SceneName (sceneBuildIndex));
		}
	}
}
