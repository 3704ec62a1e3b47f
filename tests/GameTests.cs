/*
 * Drives the game end to end through its text commands and checks the printed screens, the saved
 * prefs and the live objects. Each test restarts through Begin or Aim, which start a game, write
 * the prefs it needs and load a scene. Run then feeds commands and returns only the text they
 * printed, so each assertion sees just that step. Shoot repeats a full draw, release, hit and
 * settle on top of Aim. Engine state and Time are static and shared, so steps inside a test run in
 * order and one test checks timeScale is back to 1 on leaving a paused level.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one shared world, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays the game through the example's scenes and commands, from empty prefs.</summary>
public abstract class Play
{
	/// <summary>Runs the commands and returns what they printed.</summary>
	protected static string Run (params string[] commands)
	{
		StringWriter output = new StringWriter ();
		// Each call gets a fresh writer, so the returned text holds only these commands' output.
		// Engine.Out stays pointed at it afterwards until the next Run or Begin replaces it.
		Engine.Out = output;
		foreach (string command in commands) {
			Program.Command (command);
		}
		return output.ToString ();
	}

	/// <summary>Starts in an empty scene, sets the prefs as earlier play would have, then loads the scene.</summary>
	protected static string Begin (string scene, params (string key, int value)[] prefs)
	{
		// Setup output is discarded so that only the scene load's text is returned. Prefs are
		// written before the load so the scene's scripts already see them when they wake.
		Engine.Out = TextWriter.Null;
		Program.Start (null, "MainMenu");
		foreach (var pref in prefs) {
			PlayerPrefs.SetInt (pref.key, pref.value);
		}
		return Run ("load " + scene);
	}

	/// <summary>Starts the level and gets to aiming.</summary>
	protected static void Aim (int level, params (string key, int value)[] prefs)
	{
		// CurrentLevel is appended last, so it overrides any CurrentLevel the caller passes: a
		// later SetInt replaces the earlier value.
		Begin ("Level1", prefs.Append (("CurrentLevel", level)).ToArray ());
		// btn_OK then btn_getReady brings up btn_FireInTheHole, as the shooting test checks step
		// by step.
		Run ("click btn_OK", "click btn_getReady");
	}

	/// <summary>Draws, releases and hits each target in turn; returns the last shot's output.</summary>
	protected static string Shoot (params string[] targets)
	{
		string output = string.Empty;
		foreach (string target in targets) {
			// The first click draws and the second releases; wait 2 lets the arrow finish before
			// the next draw. Each pass overwrites output, so earlier shots' text is dropped.
			output = Run ("click btn_FireInTheHole", "click btn_FireInTheHole", "hit " + target, "wait 2");
		}
		return output;
	}

	protected static gamecontroller Game ()
	{
		// FindObjectOfType returns the component of the first active object that has one, or null
		// when none does, and the cast passes null through.
		return (gamecontroller)UnityEngine.Object.FindObjectOfType (typeof (gamecontroller));
	}

	protected static Transform Find (string name)
	{
		// GameObject.Find skips inactive objects, so a name that is hidden or absent makes the
		// .transform access throw NullReferenceException.
		return GameObject.Find (name).transform;
	}
}

public class Jobs : Play
{
	[Fact]
	public void CarPickerBrowsesCarsAndEasesTheSpecBars ()
	{
		string screen = Begin ("Vehicleselect");
		Assert.Contains ("Car: image white car1", screen);
		Assert.Contains ("Next: button greyed", screen);
		// The trailing newline checks that "greyed" does not follow, so Prev is active.
		Assert.Contains ("Prev: button\n", screen);
		screen = Run ("click Prev");
		Assert.Contains ("Car: image white car2", screen);
		Assert.Contains ("Prev: button greyed", screen);
		Assert.Contains ("Lock: image white", screen);
		Assert.Contains ("Price: \"5000\"", screen);
		float before = Find ("Spec4").GetComponent<Image> ().rectTransform.sizeDelta.x;
		Run ("wait 1");
		float after = Find ("Spec4").GetComponent<Image> ().rectTransform.sizeDelta.x;
		// Between the two reads, one second of game time, the bar must have moved down by at least
		// one unit and must not be below -30.
		Assert.InRange (after, -30f, before - 1f);
		screen = Run ("click Next", "click Car2", "click Car1");
		Assert.Contains ("Car: image white car1", screen);
		Assert.Contains ("Price: \"0\"", screen);
	}

	[Fact]
	public void BuyingUnlocksWithEnoughCoinsAndSavesTheRestElseOpensTheStore ()
	{
		// A real prefs file starting with 5000 coins, so the test can check what Buy writes to
		// disk.
		string file = Path.GetTempFileName ();
		File.WriteAllText (file, "Coin=5000\n");
		Engine.Out = TextWriter.Null;
		Program.Start (file, "Vehicleselect");
		Run ("click Car2");
		string screen = Run ("click Buy");
		Assert.Contains ("TotalCoin: \"0\"", screen);
		Assert.Contains ("Lock: image hidden", screen);
		Assert.DoesNotContain ("Buy: button", screen);
		Assert.Contains ("Coin=0", File.ReadAllText (file));
		Assert.Contains ("car2=1", File.ReadAllText (file));

		// Starting again from the same file rereads it, so car2 staying unlocked shows the unlock
		// was saved, not just held in memory.
		Program.Start (file, "Vehicleselect");
		Assert.Contains ("Lock: image hidden", Run ("click Car2"));
		File.Delete (file);

		// Begin passes no file, so prefs start empty with no coins; Buy then opens the store and
		// car2 stays locked.
		Begin ("Vehicleselect");
		Assert.DoesNotContain ("StoreCoins", Run ("click Car2"));
		Assert.Contains ("StoreCoins: button", Run ("click Buy"));
		Assert.Equal (0, PlayerPrefs.GetInt ("car2"));
	}

	[Fact]
	public void DriveSavesAnUnlockedCarAndBackOrEscapeLoadsTheMainMenu ()
	{
		Begin ("Vehicleselect", ("car", 1), ("car2", 1));
		Assert.Contains ("== LevelSelection", Run ("click Car2", "click Drive"));
		Assert.Equal (2, PlayerPrefs.GetInt ("car"));
		Begin ("Vehicleselect", ("car", 2));
		Run ("click Car1", "click Drive");
		Assert.Equal (2, PlayerPrefs.GetInt ("car"));
		Begin ("Vehicleselect");
		Assert.Contains ("== MainMenu", Run ("click Back"));
		Begin ("Vehicleselect");
		Assert.Contains ("== MainMenu", Run ("key escape"));
	}

	[Fact]
	public void LevelPickerShowsProgressPagesAndStartsTheLevel ()
	{
		string screen = Begin ("LevelSelection", ("LevelCompleted", 1), ("Star_0", 2), ("Medal_0", 1));
		// The two leading spaces keep "11_Level" from matching, and the newline shows level 1 is
		// not greyed; LevelCompleted 1 opens levels 1 and 2 and greys 3.
		Assert.Contains ("  1_Level: button\n", screen);
		Assert.Contains ("2_Level: button\n", screen);
		Assert.Contains ("3_Level: button greyed", screen);
		Transform first = Find ("1_Level");
		// Star_0 of 2 whitens level 1's star at child index 1 but not at index 2; Medal_0 of 1
		// whitens level 1's medal image, while level 2, with no medal pref, stays tinted.
		Assert.Equal (Color.white, first.GetChild (1).GetChild (1).GetComponent<Image> ().color);
		Assert.NotEqual (Color.white, first.GetChild (1).GetChild (2).GetComponent<Image> ().color);
		Assert.Equal (Color.white, first.GetChild (2).GetComponent<Image> ().color);
		Assert.NotEqual (Color.white, Find ("2_Level").GetChild (2).GetComponent<Image> ().color);
		Assert.Contains ("3_Level is greyed", Run ("click 3_Level"));
		screen = Run ("click Right");
		Assert.Contains ("11_Level: button greyed", screen);
		// The second page starts at 11, so "\n  1_Level:" must be gone.
		Assert.DoesNotContain ("\n  1_Level:", screen);
		Assert.Contains ("1_Level: button", Run ("click Left"));
		Assert.Contains ("STAGE - 2", Run ("click 2_Level"));
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentLevel"));
		Begin ("LevelSelection");
		Assert.Contains ("== Vehicleselect", Run ("click Back"));
		Begin ("LevelSelection");
		Assert.Contains ("== Vehicleselect", Run ("key escape"));
	}

	[Fact]
	public void LevelStartShowsTheTargetsAndPlacesTheScenery ()
	{
		string screen = Begin ("Level1", ("CurrentLevel", 1), ("record_0", 40));
		Assert.Contains ("Goal1: \"25\"", screen);
		Assert.Contains ("Goal2: \"1\"", screen);
		Assert.Contains ("Goal3: \"3\"", screen);
		Assert.Contains ("Medal: \"MEDAL SCORE 80\"", screen);
		Assert.Contains ("Record: \"RECORD 40\"", screen);
		Assert.Contains ("Task2: \"MORE THAN 9 RINGS\"", screen);
		Assert.Contains ("Stage: \"STAGE - 1\"", screen);
		// No Score line is printed before a shot lands.
		Assert.DoesNotContain ("Score:", screen);
		// Scenery and targets are spawned as clones; level 1's ring target sits at the Near
		// marker, and level 2's red targets sit there too.
		Assert.Equal (new Vector3 (0f, 0f, 80f), Find ("Meadow(Clone)").position);
		Assert.Equal (Find ("Near").position, Find ("RingTarget(Clone)").position);
		StringWriter ad = new StringWriter ();
		// Output is captured separately so that only the ad call's text is checked.
		Engine.Out = ad;
		Game ().GetComponent<AD> ().ShowInterstitial ();
		Assert.Contains ("ad: interstitial level-end shown", ad.ToString ());
		Assert.False (Game ().GetComponent<UIHandler> ().timer.activeSelf);
		Begin ("Level1", ("CurrentLevel", 2));
		Assert.True (Game ().GetComponent<UIHandler> ().timer.activeSelf);
		Assert.Equal (Find ("Near").position, Find ("RedTargets(Clone)").position);
	}

	[Fact]
	public void ShootingDrawsReleasesAndFollowsTheArrowWhileDragAims ()
	{
		Begin ("Level1", ("CurrentLevel", 1));
		Assert.Contains ("btn_getReady: button", Run ("click btn_OK"));
		Assert.Contains ("btn_FireInTheHole: button", Run ("click btn_getReady"));
		string drawn = Run ("click btn_FireInTheHole", "wait 0.5");
		Assert.Contains ("sound: bow", drawn);
		Assert.Contains ("FireTrigger: slider 0.47", drawn);
		// The arrow object only appears on release.
		Assert.Null (GameObject.Find ("Arrow(Clone)"));
		Assert.DoesNotContain ("btn_FireInTheHole", Run ("click btn_FireInTheHole"));
		Transform arrow = Find ("Arrow(Clone)");
		Vector3 camera = Find ("SfxCamera").position;
		Run ("wait 0.25");
		// A quarter second after release the arrow is past z 100, and SfxCamera has moved forward
		// with it.
		Assert.True (arrow.position.z > 100f);
		Assert.True (Find ("SfxCamera").position.z > camera.z);
		Run ("hit Ground", "wait 2");
		// Arrow compares false once its object is destroyed, through the engine object's bool
		// conversion.
		Assert.False (Game ().Arrow);
		// Pressing and releasing FirePad is a second way to draw and fire.
		Assert.Contains ("FireTrigger: slider 0.97", Run ("down FirePad"));
		Assert.DoesNotContain ("FireTrigger", Run ("up FirePad"));
		Assert.True (Game ().Arrow);

		Run ("drag 1000000 1000000");
		Assert.Equal (new Vector3 (350f, 30f, 0f), Find ("AimCamera").localEulerAngles);
		Run ("drag -1000000 -1000000");
		Assert.Equal (new Vector3 (10f, 330f, 0f), Find ("AimCamera").localEulerAngles);
		// A zero drag after a full sideways drag leaves the yaw where it was.
		Run ("drag 1000000 0", "drag 0 0");
		Assert.Equal (30f, Find ("AimCamera").localEulerAngles.y);
	}

	[Fact]
	public void ScoringCountsARingHitAndAGroundMiss ()
	{
		Aim (1);
		string screen = Run ("click btn_FireInTheHole", "click btn_FireInTheHole", "hit Ring_7");
		Assert.Contains ("Score: \"7 / 25\"", screen);
		Assert.Contains ("Arrows: \"4\"", screen);
		Assert.Contains ("ArrowsLeft: \"4\"", screen);
		Assert.Contains ("HitText: \"7\"", screen);
		// On a ring hit the arrow is placed at the ring target's position.
		Assert.Equal (Find ("RingTarget(Clone)").position, Find ("Arrow(Clone)").position);
		Run ("wait 2");
		screen = Run ("click btn_FireInTheHole", "click btn_FireInTheHole", "hit Ground");
		Assert.Contains ("Score: \"7 / 25\"", screen);
		Assert.Contains ("Arrows: \"3\"", screen);
		Assert.Contains ("ArrowsLeft: \"3\"", screen);
		Assert.Contains ("HitText: \"MISS\"", screen);
		// A ground miss removes the arrow at once, with no wait.
		Assert.False (Game ().Arrow);
	}

	[Fact]
	public void WinningPaysAndUnlocksThenNextRetryLevelAndMenuLeave ()
	{
		Aim (1, ("Coin", 100));
		// Five shots end level 1 from 100 coins; the 45 earned gives 145, in the prefs as well as
		// on screen.
		string screen = Shoot ("Ring_11", "Ring_11", "Ring_5", "Ring_5", "Ring_5");
		Assert.Contains ("screenshot: Screenshot_ 1.png", screen);
		Assert.Contains ("ad: interstitial level-end shown", screen);
		Assert.Contains ("LevelScore: \"SCORE  87\"", screen);
		Assert.Contains ("LevelCoin: \"X 45\"", screen);
		Assert.Contains ("TotalCoin: \"145\"", screen);
		Assert.DoesNotContain ("image hidden", screen);
		Assert.Equal (145, PlayerPrefs.GetInt ("Coin"));
		Assert.Equal (87, PlayerPrefs.GetInt ("TotalScore"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Star_0"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Medal_0"));
		Assert.Equal (77, PlayerPrefs.GetInt ("record_0"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelCompleted"));
		Assert.Contains ("STAGE - 2", Run ("click btn_Next"));

		// Aim starts from empty prefs again, so these five misses are a loss with no coins and no
		// progress.
		Aim (1);
		screen = Shoot ("Ground", "Ground", "Ground", "Ground", "Ground");
		Assert.Contains ("LevelCoin: \"0\"", screen);
		Assert.Contains ("TotalCoin: \"0\"", screen);
		Assert.Contains ("ad: interstitial level-end shown", screen);
		Assert.Equal (0, PlayerPrefs.GetInt ("Coin"));
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelCompleted"));
		Assert.Contains ("STAGE - 1", Run ("click btn_Retry"));
		Aim (1);
		Shoot ("Ground", "Ground", "Ground", "Ground", "Ground");
		Assert.Contains ("== MainMenu", Run ("click btn_Menu"));
		Aim (1);
		Assert.Contains ("== LevelSelection", Run ("click btn_Pause", "click btn_Level"));
		// Time is static, so a timeScale left at another value would carry into the next test.
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void PauseShowsTheTasksAndStallsTheRoundUntilResumed ()
	{
		Aim (1);
		Run ("click btn_FireInTheHole", "click btn_FireInTheHole", "hit Ring_9");
		string paused = Run ("click btn_Pause");
		Assert.Contains ("Goal1: \"25\"", paused);
		Assert.Contains ("Task2: \"MORE THAN 9 RINGS\"", paused);
		Assert.DoesNotContain ("Star1", paused);
		Assert.Contains ("Star2: image white", paused);
		Assert.DoesNotContain ("Star3", paused);
		// Five seconds pass with the pause panel still up, and the slider reads 0.97 again on
		// resume; two seconds of play then fill it.
		Assert.Contains ("btn_Resume: button", Run ("wait 5"));
		Assert.Contains ("FireTrigger: slider 0.97", Run ("click btn_Resume"));
		Assert.Contains ("FireTrigger: slider 1.00", Run ("wait 2"));
		// Escape opens the pause panel and a second escape returns to aiming.
		Assert.Contains ("btn_Resume: button", Run ("key escape"));
		Assert.Contains ("btn_FireInTheHole: button", Run ("key escape"));
	}

	[Fact]
	public void LoadingOverlayIsDrawnWhileASceneLoads ()
	{
		Begin ("Vehicleselect");
		// Drive starts a load, and the overlay is drawn while it is pending; paging on the level
		// picker loads nothing, so no overlay.
		Assert.Contains ("draw: loading", Run ("click Drive"));
		Assert.DoesNotContain ("draw: loading", Run ("click Left"));
	}

	[Fact]
	public void DestroyMeRemovesItsObject ()
	{
		Begin ("Vehicleselect");
		Find ("Store").gameObject.AddComponent<DestroyMe> ().destroyMe ();
		// Destroy takes effect at the end of a frame, so a command runs before Store is checked.
		Assert.DoesNotContain ("Store:", Run ("click Car1"));
		Assert.Null (GameObject.Find ("Store"));
	}
}

public class Rules : Play
{
	[Fact]
	public void RingHitsRefundArrowsAndCountTowardTheRingTask ()
	{
		Aim (1);
		string screen = Run ("click btn_FireInTheHole", "click btn_FireInTheHole", "hit Ring_8");
		Assert.Contains ("Arrows: \"4\"", screen);
		Assert.DoesNotContain ("RING TARGET COMPLETED", screen);
		Run ("wait 2");
		screen = Run ("click btn_FireInTheHole", "click btn_FireInTheHole", "hit Ring_9");
		Assert.Contains ("Arrows: \"4\"", screen);
		Assert.Contains ("TaskText: \"9  RING TARGET COMPLETED\"", screen);
		Run ("wait 2");
		screen = Run ("click btn_FireInTheHole", "click btn_FireInTheHole", "hit Ring_11");
		Assert.Contains ("HitText: \"10\"", screen);
		Assert.Contains ("Score: \"28 / 25\"", screen);
		Assert.Contains ("TaskText: \"SCORE TARGET COMPLETED\"", screen);
		Assert.Contains ("Arrows: \"5\"", screen);
	}

	[Fact]
	public void TaggedTargetsScoreHundredsAndAreKnockedOverOrTilted ()
	{
		Aim (2);
		Transform box = Find ("Box_2");
		string screen = Shoot ("Box_2");
		Assert.Contains ("Score: \"200 / 1200\"", screen);
		Assert.Contains ("Arrows: \"4\"", screen);
		// The box is destroyed by the hit, so its object compares false.
		Assert.False (box.gameObject);
		Transform shelf = Find ("Shelf");
		Run ("click btn_FireInTheHole", "click btn_FireInTheHole", "hit Can_3", "wait 1");
		// A second after the hit on Can_3, the shelf is moving along +z with its Animator
		// disabled; the points arrive a second later, and then the shelf is destroyed.
		Assert.True (shelf.GetComponent<Rigidbody> ().velocity.z > 0f);
		Assert.False (shelf.GetComponent<Animator> ().enabled);
		Assert.Contains ("Score: \"500 / 1200\"", Run ("wait 1"));
		Assert.False (shelf.gameObject);

		Transform bucket = Find ("Bucket_4");
		Run ("click btn_FireInTheHole", "click btn_FireInTheHole", "hit Bucket_4", "wait 1");
		// The hit bucket loses its tag and tilts, rises slightly, then settles back upright after
		// a few seconds.
		Assert.Equal ("Untagged", bucket.gameObject.tag);
		Assert.InRange (bucket.eulerAngles.z, 55f, 60f);
		Run ("wait 1");
		Assert.InRange (bucket.localPosition.y, 1f, 1.1f);
		Run ("wait 5");
		Assert.InRange (bucket.eulerAngles.z, 0f, 5f);

		Aim (2);
		Run ("click btn_FireInTheHole", "click btn_FireInTheHole");
		// Shelf is looked up again because Aim loaded a new scene.
		shelf = Find ("Shelf");
		// One physics step's contacts: the arrow strikes Box_2 and Can_3 together.
		foreach (string name in new[] { "Box_2", "Can_3" }) {
			// Only the first contact counts: the score gains just Box_2's 200 and the shelf stays.
			Game ().Arrow.SendMessage ("OnCollisionEnter", new Collision { gameObject = GameObject.Find (name), contacts = new[] { new ContactPoint () } });
		}
		Assert.Contains ("Score: \"200 / 1200\"", Run ("wait 2"));
		Assert.True (shelf.gameObject);
	}

	[Fact]
	public void RedTargetScoresFiveHundredCountsAndRefunds ()
	{
		Aim (2);
		Transform red = Find ("Red_5");
		string screen = Run ("click btn_FireInTheHole", "click btn_FireInTheHole", "hit Red_5");
		Assert.Contains ("Score: \"500 / 1200\"", screen);
		Assert.Contains ("Arrows: \"5\"", screen);
		Assert.Contains ("TaskText: \"RED TARGET COMPLETED\"", screen);
		Assert.True (red.GetComponent<Rigidbody> ().velocity.z > 0f);
		Run ("wait 2");
		Assert.False (red.gameObject);
	}

	[Fact]
	public void AWinNeedsTheScoreAndFewerThanFourMissesOrTheRingTarget ()
	{
		Aim (14);
		// On level 14, four misses end the round in a loss even though hits follow, and no star is
		// saved.
		string screen = Shoot ("Ground", "Ground", "Ground", "Ground", "Box_2", "Can_3");
		Assert.Contains ("LevelCoin: \"0\"", screen);
		Assert.Equal (0, PlayerPrefs.GetInt ("Star_13"));
		Aim (13);
		// One red target among four misses wins with 2 stars; a box and a can with two misses win
		// with 1.
		Assert.Contains ("LevelCoin: \"X 20\"", Shoot ("Ground", "Red_5", "Ground", "Ground", "Ground"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Star_12"));
		Aim (13);
		Assert.Contains ("LevelCoin: \"X 15\"", Shoot ("Ground", "Box_2", "Can_3", "Ground"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Star_12"));
	}

	[Fact]
	public void ProgressAdvancesOnlyFromTheNewestLevel ()
	{
		Aim (1, ("LevelCompleted", 1));
		// Replaying level 1 when LevelCompleted is already 1 pays coins but leaves progress at 1.
		Assert.Contains ("LevelCoin: \"X ", Shoot ("Ring_11", "Ring_11", "Ring_5", "Ring_5", "Ring_5"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelCompleted"));
	}

	[Fact]
	public void ASecondPurchaseIsChargedAgainstWhatIsLeft ()
	{
		Begin ("Vehicleselect", ("Coin", 5000));
		// Car1 shows a price of 0, so after car2 takes all 5000 coins the second Buy leaves Coin
		// at 0.
		Run ("click Car2", "click Buy", "click Car1", "click Buy");
		Assert.Equal (0, PlayerPrefs.GetInt ("Coin"));
	}

	[Fact]
	public void TheLevelReadsTheCoinTotalFromCoin ()
	{
		Begin ("Level1", ("CurrentLevel", 1), ("Coin", 70));
		// Reads the private field totalCoins by reflection, so renaming that field breaks this
		// test.
		Assert.Equal (70, typeof (gamecontroller).GetField ("totalCoins", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (Game ()));
	}
}
