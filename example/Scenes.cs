// Builds the game's scenes as the editor would: the objects, the public fields that the scripts
// read, and the wiring of their buttons. Art and sounds are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects when Engine loads that scene, and keeps the handler maps that
/// Program.Press looks up by the object that GameObject.Find returns for a typed name.
/// </summary>
public static class Scenes
{
	/// <summary>What a click, a press and a release on an object call.</summary>
	public static readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action> ();
	/// <summary>
	/// Only BuildLevel fills and clears this and ups, for the FirePad alone, so the pickers leave
	/// them as they are.
	/// </summary>
	public static readonly Dictionary<GameObject, Action> downs = new Dictionary<GameObject, Action> ();
	public static readonly Dictionary<GameObject, Action> ups = new Dictionary<GameObject, Action> ();

	/// <summary>
	/// Not white, so PrintScreen prints this colour's ToString for stars and medals instead of
	/// "white".
	/// </summary>
	static readonly Color dimmed = new Color (0.3f, 0.3f, 0.3f);

	/// <summary>
	/// Scene names and build indexes 1 to 3 both reach the builders; calling this again on each
	/// Start overwrites the same three entries.
	/// </summary>
	public static void Register ()
	{
		Engine.Register ("Vehicleselect", 1, BuildCarPicker);
		Engine.Register ("LevelSelection", 2, BuildLevelPicker);
		Engine.Register ("Level1", 3, BuildLevel);
	}

	/// <summary>
	/// With no parent the object is a root; PrintScreen lists objects in the order they were made,
	/// so the order of Make calls here is the order of the printout.
	/// </summary>
	static GameObject Make (string name, Transform parent = null)
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		return g;
	}

	static T Make<T> (string name, Transform parent = null) where T : Component, new()
	{
		return Make (name, parent).AddComponent<T> ();
	}

	static Text Label (string name, Transform parent, string text = "")
	{
		Text label = Make<Text> (name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// One empty label per name under the same parent, in the order given, so index i of a script's
	/// array field is names[i].
	/// </summary>
	static Text[] Labels (Transform parent, params string[] names)
	{
		return Array.ConvertAll (names, name => Label (name, parent));
	}

	/// <summary>
	/// The indexer replaces any earlier handler for the same object; the method group is bound to
	/// its script now.
	/// </summary>
	static GameObject Button (string name, Transform parent, Action onClick)
	{
		GameObject button = Make<Button> (name, parent).gameObject;
		clicks [button] = onClick;
		return button;
	}

	/// <summary>An event trigger: the handler gets event data whose selectedObject is the button.</summary>
	static GameObject Trigger (string name, Transform parent, Action<BaseEventData> handler)
	{
		// One handler serves many triggers; the event data carrying the button is what tells them
		// apart.
		GameObject button = Make<Button> (name, parent).gameObject;
		clicks [button] = () => handler (new BaseEventData { selectedObject = button });
		return button;
	}

	/// <summary>
	/// Only clicks is cleared, since this scene wires no presses or releases.
	/// </summary>
	static void BuildCarPicker ()
	{
		clicks.Clear ();
		LoadingScreen loading = Make<LoadingScreen> ("LoadingScreen");
		loading.loadingTexture = new Texture { name = "loading" };
		CarSelection cars = Make<CarSelection> ("CarSelection");
		cars.TotalCoin = Label ("TotalCoin", null);
		cars.car = new[] { new Sprite { name = "car1" }, new Sprite { name = "car2" } };
		cars.car_ = Make<Image> ("Car");
		cars.lockIcon = new[] { Make<Image> ("Lock") };
		cars.specs = new Image[4];
		// Four spec bars start at width 0, which PrintScreen leaves out until something sets
		// sizeDelta.x; height is 20.
		for (int i = 0; i < 4; i++) {
			cars.specs [i] = Make<Image> ("Spec" + (i + 1));
			cars.specs [i].rectTransform.sizeDelta = new Vector2 (0f, 20f);
		}
		// CostText holds the Price label's object, not its Cost parent.
		cars.CostText = new[] { Label ("Price", Make ("Cost").transform).gameObject };
		GameObject buy = Button ("Buy", null, cars.Buy_bttn);
		cars.buy = buy.GetComponent<Button> ();
		// As a child of Buy, the label prints two spaces deeper than Buy.
		cars.BuyText = new[] { Label ("BuyText", buy.transform, "BUY").gameObject };
		cars.storePanel = Make ("StorePanel");
		Button ("StoreCoins", cars.storePanel.transform, cars.storeBttn);
		Button ("Next", null, cars.left_bttn);
		Button ("Prev", null, cars.right_bttn);
		// Each lambda captures the script and a fixed car number.
		Button ("Car1", null, () => cars.busselection (1));
		Button ("Car2", null, () => cars.busselection (2));
		Button ("Drive", null, cars.Drive_bttn);
		Button ("Back", null, cars.Back_bttn);
		Button ("Select", null, cars.Select_bttn);
		Button ("Store", null, cars.store);
	}

	static void BuildLevelPicker ()
	{
		clicks.Clear ();
		LevelSelection picker = Make<LevelSelection> ("LevelSelection");
		picker.gameObject.AddComponent<AudioSource> ();
		picker.btnContainer = Make<Image> ("btnContainer");
		// Twenty triggers named "1_Level" to "20_Level", all sending to bttnDown; each holds a
		// Number label, three dimmed stars under Stars and a dimmed Medal.
		for (int i = 1; i <= 20; i++) {
			Transform level = Trigger (i + "_Level", picker.btnContainer.transform, picker.bttnDown).transform;
			Label ("Number", level);
			Transform stars = Make ("Stars", level).transform;
			for (int s = 1; s <= 3; s++) {
				Make<Image> ("Star", stars).color = dimmed;
			}
			Make<Image> ("Medal", level).color = dimmed;
		}
		Button ("Left", null, picker.left_bttn);
		Button ("Right", null, picker.right_bttn);
		Button ("Back", null, picker.LevelSelection_Back);
	}

	/// <summary>
	/// Sets the position relative to the parent and returns the same object so calls can be
	/// chained.
	/// </summary>
	static GameObject At (GameObject g, float x, float y, float z)
	{
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	static void BuildLevel ()
	{
		// All three maps are cleared, since this scene is the only one with presses and releases.
		clicks.Clear ();
		downs.Clear ();
		ups.Clear ();
		GameObject host = Make ("GameController");
		UIHandler ui = host.AddComponent<UIHandler> ();
		Sound sound = host.AddComponent<Sound> ();
		sound.bow = new AudioClip { name = "bow" };
		sound.hit = new AudioClip { name = "hit" };
		Level level = host.AddComponent<Level> ();
		// The per-level arrays are sized to the Level script's own levelTask, so every level index
		// is valid in each.
		int levels = level.levelTask.Length;
		level.bg_ = new int[levels];
		level.timer = new int[levels];
		level.bullEyeType = new int[levels];
		level.bullEyePostion = new int[levels];
		for (int i = 0; i < levels; i++) {
			// The ring levels show rings and the "RINGS" task, the red-target levels the red targets.
			level.timer [i] = level.bullEyeType [i] = level.scoreType [i];
			// Ten levels per background, so level 15 gets 15 / 10 = 1, the Desert entry of BG_.
			level.bg_ [i] = i / 10;
			// Seven levels per distance: indexes 0 to 6 get Near, 7 to 13 Middle, 14 to 20 Far;
			// level 15 gets 15 / 7 = 2.
			level.bullEyePostion [i] = i / 7;
		}
		host.AddComponent<AD> ().interstitialUnitId = "level-end";
		gamecontroller game = host.AddComponent<gamecontroller> ();
		Action<BaseEventData> press = game.buttonHandler;

		string[] panels = { "ScreenPanel", "LevelStart", "LevelComplete", "LevelFailed", "Pause", "ReadyPanel", "AimPanel", "HitPanel", "TaskPanel" };
		// The array order is UIHandler's panel numbering, and panel[i] is the transform of UI[i].
		ui.UI = Array.ConvertAll (panels, name => Make (name));
		Transform[] panel = Array.ConvertAll (ui.UI, g => g.transform);

		panel [0].gameObject.AddComponent<ScreenPanel> ().RuningGameState = Labels (panel [0], "Score", "Arrows", "ArrowsLeft");
		ui.timer = Make<Image> ("Timer", panel [0]).gameObject;
		Trigger ("btn_Pause", panel [0], press);

		LevelStart start = panel [1].gameObject.AddComponent<LevelStart> ();
		start.taskTextField = Labels (panel [1], "Task1", "Task2", "Task3");
		start.stateTextField = Labels (panel [1], "Goal1", "Goal2", "Goal3", "Medal", "Record");
		start.stageLevel = Label ("Stage", panel [1]);
		Trigger ("btn_OK", panel [1], press);

		LevelComplete complete = panel [2].gameObject.AddComponent<LevelComplete> ();
		complete.taskTextField = Labels (panel [2], "Task1", "Task2", "Task3");
		complete.stateTextField = Labels (panel [2], "Goal1", "Goal2", "Goal3");
		complete.star = new[] { Make<Image> ("Star1", panel [2]), Make<Image> ("Star2", panel [2]), Make<Image> ("Star3", panel [2]) };
		complete.LevelScore = Label ("LevelScore", panel [2]);
		complete.LevelCoin = Label ("LevelCoin", panel [2]);
		complete.TotalCoin = Label ("TotalCoin", panel [2]);
		Trigger ("btn_Next", panel [2], press);

		LevelFailed failed = panel [3].gameObject.AddComponent<LevelFailed> ();
		failed.LevelCoin = Label ("LevelCoin", panel [3]);
		failed.TotalCoin = Label ("TotalCoin", panel [3]);

		Pause pause = panel [4].gameObject.AddComponent<Pause> ();
		pause.taskTextField = Labels (panel [4], "Task1", "Task2", "Task3");
		pause.stateTextField = Labels (panel [4], "Goal1", "Goal2", "Goal3");
		pause.star = new[] { Make<Image> ("Star1", panel [4]), Make<Image> ("Star2", panel [4]), Make<Image> ("Star3", panel [4]) };
		Trigger ("btn_Resume", panel [4], press);
		Trigger ("btn_sound", panel [4], press);
		Trigger ("btn_Music", panel [4], press);
		// Retry, Level and Menu appear under panels 2, 3 and 4 with the same names; which one a
		// typed name reaches depends on the object Find returns, so on which panel is shown.
		foreach (int i in new[] { 2, 3, 4 }) {
			Trigger ("btn_Retry", panel [i], press);
			Trigger ("btn_Level", panel [i], press);
			Trigger ("btn_Menu", panel [i], press);
		}

		Trigger ("btn_getReady", panel [5], press);
		Trigger ("btn_store", panel [5], press);

		Trigger ("btn_FireInTheHole", panel [6], press);
		// "down FirePad" and "up FirePad" call the game's mouse handlers, which draw and release
		// the bow.
		GameObject pad = Make<Image> ("FirePad", panel [6]).gameObject;
		downs [pad] = game.onMouseDown;
		ups [pad] = game.onMouseUp;
		ui.fireTrigger = Make<Slider> ("FireTrigger", panel [6]);
		// The slider's value starts at 0, so it is filled here; UIHandler drains it by frame time,
		// so a full trigger lasts 1 second, 32 frames of 1/32.
		ui.fireTrigger.value = ui.fireTrigger.maxValue;

		Label ("HitText", Make<Image> ("HitBanner", panel [7]).transform);
		Label ("TaskText", panel [8]);

		// Player: 0 the overview, 1 the aiming camera, 2 the bow (child 0 its nock), 3 the arrow prefab.
		Camera aim = At (Make ("AimCamera"), 0f, 1.5f, 0f).AddComponent<Camera> ();
		aim.gameObject.AddComponent<rotate> ().MainCamera = aim;
		// The bow is a child of the aiming camera, so its offset and its nock's move with the
		// camera.
		GameObject bow = At (Make ("Bow", aim.transform), 0.3f, -0.2f, 0.5f);
		At (Make ("Nock", bow.transform), 0f, 0f, 0.2f);
		game.playerArrow = Make<Renderer> ("PlayerArrow", bow.transform).gameObject;
		GameObject arrow = Make ("Arrow");
		arrow.AddComponent<Arrow> ();
		arrow.AddComponent<Renderer> ();
		arrow.AddComponent<MeshCollider> ();
		Make ("Head", arrow.transform);
		Make<AS_rotation> ("Stabilizer", arrow.transform);
		// Prefab takes the arrow, its Head and its Stabilizer out of the scene, so they exist only
		// as the source of clones.
		game.Player = new[] { Make ("Overview"), aim.gameObject, bow, Engine.Prefab (arrow) };
		game.Players = Array.ConvertAll (new[] { "Archer1", "Archer2", "Aim1", "Aim2" }, name => Make<Animation> (name).gameObject);
		game.Camera = Make<Camera> ("Camera").gameObject;
		FollowArrow follow = Make<FollowArrow> ("SfxCamera");
		// The view camera under SfxCamera starts disabled.
		Make<Camera> ("SfxView", follow.transform).enabled = false;
		game.sfxCamera = follow.gameObject;
		Make ("Ground").tag = "Ground";

		game.BgPosition = At (Make ("BgPosition"), 0f, 0f, 80f);
		// Both backgrounds are prefabs, indexed by the bg_ values 0 and 1.
		game.BG_ = new[] { Engine.Prefab (Make ("Meadow")), Engine.Prefab (Make ("Desert")) };
		game.BullEyePosition = Make ("BullEyePosition");
		// Targets stand at 20, 35 and 50 ahead at the aiming camera's height of 1.5.
		At (Make ("Near", game.BullEyePosition.transform), 0f, 1.5f, 20f);
		At (Make ("Middle", game.BullEyePosition.transform), 0f, 1.5f, 35f);
		At (Make ("Far", game.BullEyePosition.transform), 0f, 1.5f, 50f);
		// Index 0 is the ring target and 1 the red targets, chosen by each level's bullEyeType.
		game.BullEye = new[] { Engine.Prefab (RingTarget ()), Engine.Prefab (RedTargets ()) };
	}

	/// <summary>One hit object per ring, named after its points.</summary>
	static GameObject RingTarget ()
	{
		GameObject target = Make ("RingTarget");
		// Eleven rings, Ring_1 to Ring_11, all with the same tag, so only the name gives the
		// points.
		for (int points = 1; points <= 11; points++) {
			Make ("Ring_" + points, target.transform).tag = "Target";
		}
		return target;
	}

	/// <summary>One object for each tagged target, named after its points divided by 100.</summary>
	static GameObject RedTargets ()
	{
		GameObject targets = Make ("RedTargets");
		// The four targets stand 2 apart along x, from -3 to 3.
		GameObject box = At (Make ("Box_2", targets.transform), -3f, 0f, 0f);
		box.tag = "Target_2";
		box.AddComponent<Animator> ();
		GameObject shelf = At (Make ("Shelf", targets.transform), -1f, 0f, 0f);
		shelf.AddComponent<Animator> ();
		// The can is a child of the animated shelf, so it moves with it.
		Make ("Can_3", shelf.transform).tag = "Target_3";
		GameObject bucket = At (Make ("Bucket_4", targets.transform), 1f, 2f, 0f);
		bucket.tag = "Target_4";
		bucket.AddComponent<MeshCollider> ();
		FixedRotation tilt = bucket.AddComponent<FixedRotation> ();
		// Both start as Upright, so FixedRotation holds the bucket still until its targetObject is
		// set to the Tilted transform, 60 degrees about z.
		tilt.defaultRotation = tilt.targetObject = Make ("Upright", targets.transform).transform;
		tilt.targetRotation = Make ("Tilted", targets.transform).transform;
		tilt.targetRotation.localEulerAngles = new Vector3 (0f, 0f, 60f);
		Ypostion steps = bucket.AddComponent<Ypostion> ();
		// The steps are children of the target group, not of the bucket, so they stay put when it
		// moves: Step0 at the bucket's start and Step1 one unit lower.
		steps.yPostion = new[] { At (Make ("Step0", targets.transform), 1f, 2f, 0f).transform, At (Make ("Step1", targets.transform), 1f, 1f, 0f).transform };
		levelType4 drop = bucket.AddComponent<levelType4> ();
		drop.fixedRotation = tilt;
		drop.yposition = steps;
		At (Make ("Red_5", targets.transform), 3f, 0f, 0f).tag = "Target_5";
		return targets;
	}
}
