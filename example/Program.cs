// Does Unity's part for the game's scripts, so that the game is played from typed commands: it
// starts the scenes (Scenes.cs), presses what they wired, runs frames, reports hits and prints
// what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>Game time per frame; a power of two keeps sums of frame times exact.</summary>
	public const float FrameTime = 1f / 32f;

	const string Usage = "commands: click NAME, down NAME, up NAME, key escape, drag DX DY, hit NAME, wait SECONDS, load SCENE";

	public static void Main (string[] args)
	{
		if (args.Length == 0) {
			Console.Error.WriteLine ("usage: dotnet run --project example -- PREFS_FILE [SCENE]");
			Environment.Exit (2);
		}
		Start (args [0], args.Length > 1 ? args [1] : "Vehicleselect");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	/// <summary>Starts afresh with the prefs file (in memory when null) and loads the scene.</summary>
	public static void Start (string prefsFile, string scene)
	{
		Engine.Reset (prefsFile);
		Scenes.Register ();
		Application.LoadLevel (scene);
		Settle (1);
		PrintScreen ();
	}

	public static void Command (string line)
	{
		string[] word = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) {
			return;
		}
		int frames = 1;
		try {
			switch (word [0]) {
			case "click":
				Press (Scenes.clicks, word [1]);
				break;
			case "down":
				Press (Scenes.downs, word [1]);
				break;
			case "up":
				Press (Scenes.ups, word [1]);
				break;
			case "key":
				Input.keyDown = word [1] == "escape" ? KeyCode.Escape : throw new FormatException ();
				break;
			case "drag":
				Vector3 move = new Vector3 (float.Parse (word [1], CultureInfo.InvariantCulture), float.Parse (word [2], CultureInfo.InvariantCulture), 0f);
				Input.mousePosition = new Vector3 (Screen.width / 2, Screen.height / 2, 0f);
				Input.mouseButtonDown [0] = Input.mouseButton [0] = true;
				Engine.Step (FrameTime);
				Input.mousePosition += move;
				Input.mouseButton [0] = true;
				Engine.Step (FrameTime);
				break;
			case "hit":
				Hit (word [1]);
				break;
			case "wait":
				frames = (int)Math.Round (float.Parse (word [1], CultureInfo.InvariantCulture) / FrameTime);
				break;
			case "load":
				Application.LoadLevel (word [1]);
				break;
			default:
				throw new FormatException ();
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			Engine.Print (Usage);
			return;
		}
		Settle (frames);
		PrintScreen ();
	}

	/// <summary>Runs the frames, then more while a scene was just loaded, until its Start has run.</summary>
	static void Settle (int frames)
	{
		bool loaded = false;
		for (int i = 0; i < frames || loaded; i++) {
			loaded = Engine.Step (FrameTime);
		}
	}

	/// <summary>A greyed Button can't be pressed.</summary>
	static void Press (Dictionary<GameObject, Action> handlers, string name)
	{
		GameObject target = GameObject.Find (name);
		Action handler;
		if (!target) {
			Engine.Print ("no active object " + name);
		} else if (target.GetComponent<Button> () && !target.GetComponent<Button> ().interactable) {
			Engine.Print (name + " is greyed");
		} else if (handlers.TryGetValue (target, out handler)) {
			Engine.Guard (handler);
		} else {
			Engine.Print (name + " does nothing");
		}
	}

	/// <summary>What the physics would report: the arrow in flight strikes the object at its position.</summary>
	static void Hit (string name)
	{
		GameObject target = GameObject.Find (name);
		gamecontroller game = (gamecontroller)UnityEngine.Object.FindObjectOfType (typeof (gamecontroller));
		if (!target) {
			Engine.Print ("no active object " + name);
		} else if (!game || !game.Arrow || game.Arrow.GetComponent<Arrow> ().fire) {
			Engine.Print ("no arrow in flight");
		} else {
			ContactPoint contact = new ContactPoint { point = target.transform.position };
			game.Arrow.SendMessage ("OnCollisionEnter", new Collision { gameObject = target, contacts = new[] { contact } });
		}
	}

	/// <summary>The scene's name, then each active object that shows a text, a button, an image or a slider.</summary>
	static void PrintScreen ()
	{
		Engine.Print ("== " + Application.loadedLevelName);
		foreach (GameObject g in Engine.objects) {
			if (!g.activeInHierarchy) {
				continue;
			}
			List<string> shows = new List<string> ();
			Text text = g.GetComponent<Text> ();
			Button button = g.GetComponent<Button> ();
			Image image = g.GetComponent<Image> ();
			Slider slider = g.GetComponent<Slider> ();
			if (text && text.enabled) {
				shows.Add ("\"" + text.text + "\"");
			}
			if (button) {
				shows.Add (button.interactable ? "button" : "button greyed");
			}
			if (image) {
				string colour = image.color.Equals (Color.white) ? "white" : image.color.ToString ();
				string sprite = image.overrideSprite ? " " + image.overrideSprite.name : string.Empty;
				string width = image.rectTransform.sizeDelta.x != 0f ? " width " + image.rectTransform.sizeDelta.x.ToString ("0.0", CultureInfo.InvariantCulture) : string.Empty;
				shows.Add (image.enabled ? "image " + colour + sprite + width : "image hidden");
			}
			if (slider) {
				shows.Add ("slider " + slider.value.ToString ("0.00", CultureInfo.InvariantCulture));
			}
			int depth = 0;
			for (Transform t = g.transform.parent; t != null; t = t.parent) {
				depth++;
			}
			if (shows.Count > 0) {
				Engine.Print (new string (' ', 2 * depth) + g.name + ": " + string.Join (", ", shows));
			}
		}
	}
}
