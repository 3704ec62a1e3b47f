/*
 * Runs one archery level. Start reads the saved model choice, level and coins, then builds the
 * background, target and start-panel text from the Level component's tables and requests an
 * interstitial. Input comes through buttonHandler (by button name), onMouseDown/onMouseUp and
 * Escape; startGameStage and mouseDown together decide whether a press draws the bow or releases
 * an arrow. A release spawns an arrow, hands it to the follow camera and starts bulletCamera,
 * which two seconds later either readies the next shot or ends the level. updateScore folds each
 * hit's points into MainScore, the arrow counters and the taskDone flags. levelState then writes
 * coins, score, stars, medal and progress to PlayerPrefs and shows the interstitial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class gamecontroller : MonoBehaviour
{
	//Public Variables
	//Array varibale to give to set the position of the player
	[HideInInspector]
	public GameObject[] Player;
	/// <summary>
	/// Players[0] and [1] are the standing models, and Players[2] and [3] play the draw and idle
	/// clips; a playerNumber of 1 picks index 0 or 2, and any other value picks 1 or 3.
	/// </summary>
	public GameObject[] Players;
	/// <summary>
	/// Indexed by the level's bg_ entry in loadLevelTarget; BullEye is indexed by bullEyeType, and
	/// BullEyePosition's child by bullEyePostion.
	/// </summary>
	public GameObject[] BG_;
	public GameObject BgPosition;
	public GameObject Camera;
	public GameObject[] BullEye;
	public GameObject BullEyePosition;
	public bool gameStart;
	public GameObject Arrow;
	public GameObject sfxCamera;
	/// <summary>
	/// Saved when an arrow is fired and restored by delayFxCamera after a hit.
	/// </summary>
	Vector3 sfxCameraPostion;
	/// <summary>
	/// Counts hits worth 0 points; bulletCamera and Pause compare it with 4, while the task checks
	/// and levelState compare it with missedArrowTarget.
	/// </summary>
	int missedArrows = 0;
	/// <summary>
	/// One flag per task (0 score, 1 ring, 2 missed arrows); each goes from 0 to 1 at most once, so
	/// a task's popup shows once.
	/// </summary>
	int[] taskDone = new int[3];
	public GameObject playerArrow;
	

		//Private Variable
	int[] panelNumbers;
	/// <summary>
	/// 0 before get-ready, 1 while aiming, 2 once the bow is drawn, 3 on release; fireInTheHole
	/// sets it back to 1.
	/// </summary>
	int startGameStage;
	UIHandler uiHandler;
	int currentLevel;
	Vector3 targetRotation;
	int totalCoins;

	int playerNumber;
	int levelTarget;
	int ringTarget;
	int missedArrowTarget;
	int MedalScoreTarget;
	int record;
	int MainScore;
	/// <summary>
	/// totalArrow comes from levelTask[2] and currentArrow from levelTask[5]; the level ends when
	/// either reaches 0, and good hits add to totalArrow.
	/// </summary>
	int totalArrow;
	int ringHits;
	int currentArrow;
	int totalTaskDone;
	/// <summary>
	/// Raised outside this class before updateScore runs; currentScore minus MainScore is the last
	/// arrow's points.
	/// </summary>
	public int currentScore;
	/// <summary>
	/// Pairs each draw with exactly one release, whether input comes from onMouseDown/onMouseUp or
	/// from FireArrow.
	/// </summary>
	bool mouseDown;
	int touchId;
	Level level;
	LevelStart levelstart;
	LevelComplete levelComplete;

	Sound sound;
	AD Ad;

	//Basic funcution start runing from here
	void Start ()
	{
		gameStart = false;
		// Must be fetched before startGame, which requests the interstitial through it.
		Ad = (AD) GetComponent (typeof(AD));
		playerNumber = PlayerPrefs.GetInt ("car");
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		//this method call at start of the mission
		startGame ();

	}

	void Update ()
	{
		foreach (Touch touch in Input.touches) {

		}
		//Controller wil go to pause state
		if (Input.GetKeyDown (KeyCode.Escape) && uiHandler.UI [0].activeSelf) {
			Pause ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && uiHandler.UI [4].activeSelf) {
			
			Resume ();
		}
	}


	//startGame
	public void startGame ()
	{
		//open all the required script
		getComponentScript ();
		StartCoroutine (animationHold ());
		level.loadGameAssets ();
		totalCoins = PlayerPrefs.GetInt ("Coin");
		// Treated as 1-based: every level table is read at currentLevel - 1, so a stored 0 gives
		// index -1 and throws.
		currentLevel = PlayerPrefs.GetInt ("CurrentLevel");
		//load the all the require data from level for this perticular mission
		loadLevelTarget ();

		//define array 'panelNumbers' to panel no 1 ie UiStart button is active and other are not
		panelNumbers = new int[]{ 1 };
		//PanelState to be set active or not
		uiHandler.panel (panelNumbers);
		// Leaves only Players[0] active, whatever the model choice, because animationHold plays
		// its clip one second later.
		for (int i = 1; i < Players.Length; i++) {
			Players [i].SetActive (false);
		}
		// The ad is requested here so it can be shown by levelState when the level ends.
		Ad.RequestInterstitial ();
	}

	void getComponentScript ()
	{
		uiHandler=GetComponent<UIHandler>();	
		sound=GetComponent<Sound>();
		level = GetComponent<Level> ();
		// The code relies on this UI order: 0 play screen, 1 LevelStart, 2 LevelComplete, 3
		// LevelFailed, 4 Pause, 7 hit popup, 8 task popup.
		levelstart=uiHandler.UI[1].GetComponent<LevelStart>();
		levelComplete=uiHandler.UI[2].GetComponent<LevelComplete>();
	}

	IEnumerator animationHold ()
	{
		yield return new WaitForSeconds (1f);
		Players [0].GetComponent<Animation> ().Play ();
	}

	//ButtonHandler
	public void buttonHandler (BaseEventData BED)
	{
		if (BED.selectedObject == null)
			return;
		string name=BED.selectedObject.name;

		// Button objects must be named "prefix_Action": "btn_Retry" gives "Retry", and any text
		// after a second underscore is ignored. A name with no underscore has no nameParts[1] and
		// throws.
		string[] nameParts=name.Split('_');
		switch(nameParts[1])
		{
		case "Next":
			// Reloading the same scene runs Start again, which reads the incremented CurrentLevel
			// and builds the next level.
			PlayerPrefs.SetInt ("CurrentLevel", currentLevel + 1);
			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
			break;
		case "Retry":
			// Time.timeScale carries across scene loads, and Pause sets it to 0, so it is restored
			// before leaving from the pause panel.
			Time.timeScale = 1f;
			Application.LoadLevel (Application.loadedLevelName);
			break;
		case "Level":
			Time.timeScale = 1f;
			Application.LoadLevel ("LevelSelection");
			break;
		case "Menu":
			Time.timeScale = 1f;
			Application.LoadLevel ("MainMenu");
			break;
		case "Pause":
			Pause ();
			break;
		case "Resume":
			//Game will Resume
			Resume ();
			break;
		case "OK":
			// Shows the chosen standing model and switches to panels 0 and 5, the state Resume
			// returns to while startGameStage is still 0.
			gameStart = true;
			Player [1].SetActive (false);
			Players [2].SetActive (false);
			Players [3].SetActive (false);
			if (playerNumber == 1) {
				Players [0].SetActive (true);
				Players [0].GetComponent<Animation> ().Blend ("Stand");
			} else {
				Players [1].SetActive (true);
				Players [1].GetComponent<Animation> ().Blend ("Stand");
			}
			panelNumbers = new int[]{ 0, 5 };
			//PanelState to be set active or not
			uiHandler.panel (panelNumbers);
			break;
		case "getReady":
			// Only the press that takes the stage from 0 to 1 acts: it shows Player[1] and the
			// chosen shooter, turns off Camera and shows panels 0 and 6.
			startGameStage++;
			if (startGameStage == 1) {
				Player [0].SetActive (false);
				Player [1].SetActive (true);
				Players [0].SetActive (false);
				Players [1].SetActive (false);
				if (playerNumber == 1) {
					Players [2].SetActive (true);
					Players [2].GetComponent<Animation> ().Play ();
				} else {
					Players [3].SetActive (true);
					Players [3].GetComponent<Animation> ().Play ();
				}
				Camera.SetActive (false);
				panelNumbers = new int[]{ 0, 6 };
				//PanelState to be set active or not
				uiHandler.panel (panelNumbers);
			}
			break;
		case "FireInTheHole":
			FireArrow ();
			break;
		case "store":
			Debug.Log ("Store");
			break;
		case "sound":
			Debug.Log ("sound");
			break;
		case "Music":
			Debug.Log ("Music");
			break;
		}
	}
	/// <summary>
	/// Draws the bow on press; repeated presses are ignored while drawn. Unlike FireArrow it
	/// neither changes startGameStage nor plays the bow sound.
	/// </summary>
	public void onMouseDown ()
	{
		if (mouseDown) {
			return;
		}

		mouseDown = true;
		if (playerNumber == 1) {
			Players [2].SetActive (true);
			Players [2].GetComponent<Animation> ().CrossFade ("anim");
		} else {
			Players [3].SetActive (true);
			Players [3].GetComponent<Animation> ().CrossFade ("anim");
		}

		uiHandler.fireTriggerStart = true;
	
	}
	/// <summary>
	/// Releases only if a draw is pending; fireInTheHole then sets the stage back to 1.
	/// </summary>
	public void onMouseUp ()
	{
		if (!mouseDown) {
			return;
		}
		mouseDown = false;
		uiHandler.fireTriggerStart = false;
		fireInTheHole ();
	}

	/// <summary>
	/// Acts as a two-press toggle. From aiming (stage 1), a press makes it 2 and draws; the next
	/// makes it 3 and releases. If onMouseDown already drew, the stage-2 press does nothing and the
	/// stage-3 press releases.
	/// </summary>
	public void FireArrow ()
	{
		startGameStage++;
		if (startGameStage == 2 && !mouseDown) {
			sound.bowSource.Play ();
			mouseDown = true;
			if (playerNumber == 1) {
				Players [2].SetActive (true);
				Players [2].GetComponent<Animation> ().CrossFade ("anim");
			} else {
				Players [3].SetActive (true);
				Players [3].GetComponent<Animation> ().CrossFade ("anim");
			}

			uiHandler.fireTriggerStart = true;
		} else if (startGameStage >= 3 && mouseDown) {
			mouseDown = false;
			uiHandler.fireTriggerStart = false;
			fireInTheHole ();		
		}		
	}

	/// <summary>
	/// Started on every release, hit or not: it waits one second, takes a screenshot if this was
	/// the last arrow, waits another second, then decides.
	/// </summary>
	IEnumerator bulletCamera ()
	{
		yield return new WaitForSeconds (1f);
		if (currentArrow == 0 || totalArrow == 0) {
			Application.CaptureScreenshot ("Screenshot_ " + currentLevel + ".png");
		}
		yield return new WaitForSeconds (1f);
		if (currentArrow == 0 || totalArrow == 0) {	
			// A win needs the score target plus either fewer than 4 misses or the ring target.
			// Example: target 50, score 60, 5 misses, ringHits 2 of 3 gives levelState(1).
			if (MainScore >= levelTarget) {
				if (missedArrows < 4 || ringHits >= ringTarget) {
					levelState (0);
				} else {
					levelState (1);
				}
			} else {
				levelState (1);
			}
		} else {
			// More arrows remain, so the shooter returns to its idle clip, the aim is reset to
			// targetRotation and the fire-trigger slider is refilled.
			if (playerNumber == 1) {
				Players [2].SetActive (true);
				Players [2].GetComponent<Animation> ().CrossFade ("ideal");
			} else {
				Players [3].SetActive (true);
				Players [3].GetComponent<Animation> ().CrossFade ("ideal");
			}
			panelNumbers = new int[]{ 0, 6 };
			//PanelState to be set active or not
			uiHandler.panel (panelNumbers);
			Player [1].transform.eulerAngles = targetRotation;
			uiHandler.fireTrigger.value = uiHandler.fireTrigger.maxValue;			
		}

	}

	void pause ()
	{
		

	}

	void fireInTheHole ()
	{
		// Stage 1 means the next FireArrow press draws again.
		startGameStage = 1;
		// A new int[1] holds a single 0, so only the play screen stays up while the arrow flies.
		panelNumbers = new int[1];
		//PanelState to be set active or not
		uiHandler.panel (panelNumbers);
		// Spawns a copy of Player[3] at the pose of Player[2]'s first child and hides the bow-held
		// arrow; delayFxCamera shows it again after a hit.
		Arrow = Instantiate (Player [3], Player [2].transform.GetChild (0).position, Player [2].transform.GetChild (0).transform.rotation);
		playerArrow.GetComponent<Renderer> ().enabled = false;
		// The view switches from Player[1]'s camera to the follow camera's child camera. The
		// follow camera's position is saved so it can be put back.
		sfxCamera.GetComponent<FollowArrow> ().targetArrow = Arrow;
		sfxCamera.transform.GetChild (0).GetComponent<Camera> ().enabled = true;
		sfxCameraPostion = sfxCamera.transform.position;
		//To close the current player 
		Arrow.GetComponent<Renderer> ().enabled = false;
		Player [1].GetComponent<Camera> ().enabled = false;
		StartCoroutine (bulletCamera ());

	}

	void loadLevelTarget ()
	{
		// The timer entry also indexes levelTaskText, so it picks the wording of the ring task as
		// well as hiding the timer.
		if (level.timer [currentLevel - 1] == 0) {
			uiHandler.timer.SetActive (false);
		}
		Debug.Log (level.bullEyePostion [currentLevel - 1]);
		Instantiate (BG_ [level.bg_ [currentLevel - 1]], BgPosition.transform.position, BgPosition.transform.rotation);
		Instantiate (BullEye [level.bullEyeType [currentLevel - 1]], BullEyePosition.transform.GetChild (level.bullEyePostion [currentLevel - 1]).transform.position, BullEyePosition.transform.GetChild (level.bullEyePostion [currentLevel - 1]).transform.rotation);
		// levelTask row layout: [0] score target, [1] ring target, [2] totalArrow, [3] medal
		// score, [4] record, [5] currentArrow, [6] aim offset, [7] ring points threshold, [8]
		// missed-arrow target.
		levelTarget = level.levelTask [currentLevel - 1] [0];
		ringTarget = level.levelTask [currentLevel - 1] [1];
		missedArrowTarget = level.levelTask [currentLevel - 1] [8];
		MedalScoreTarget = level.levelTask [currentLevel - 1] [3];
		record = level.levelTask [currentLevel - 1] [4];
		// Half of the offset is added to both x and y. The division is on integers, so an offset
		// of 15 adds 7 degrees.
		targetRotation = new Vector3 (Player [1].transform.eulerAngles.x + level.levelTask [currentLevel - 1] [6] / 2, Player [1].transform.eulerAngles.y + level.levelTask [currentLevel - 1] [6] / 2, Player [1].transform.eulerAngles.z);
		Player [1].transform.eulerAngles = targetRotation;
		levelstart.stateTextField [0].text = levelTarget + string.Empty;
		levelstart.stateTextField [1].text = ringTarget + string.Empty;
		levelstart.stateTextField [2].text = missedArrowTarget + string.Empty;
		levelstart.stateTextField [3].text = "MEDAL SCORE " + MedalScoreTarget;
		levelstart.stateTextField [4].text = "RECORD " + record;
		levelstart.taskTextField [0].text = "REQUIRE SCORE";
		levelstart.taskTextField [1].text = level.levelTaskText [level.timer [currentLevel - 1]] [0] + level.levelTask [currentLevel - 1] [7] + level.levelTaskText [level.timer [currentLevel - 1]] [1] + string.Empty;
		levelstart.taskTextField [2].text = "MISSED ARROWS LESS THAN";
		levelstart.stageLevel.text = "STAGE - " + currentLevel;

		currentArrow = level.levelTask [currentLevel - 1] [5];
		totalArrow = level.levelTask [currentLevel - 1] [2];
		// HUD slots: 0 is "score / target", 1 is totalArrow, 2 is currentArrow.
		uiHandler.UI [0].GetComponent<ScreenPanel>().RuningGameState [0].text = MainScore + "  /  " + levelTarget;
		uiHandler.UI [0].GetComponent<ScreenPanel>().RuningGameState [1].text = level.levelTask [currentLevel - 1] [2] + string.Empty;
		uiHandler.UI [0].GetComponent<ScreenPanel>().RuningGameState [2].text = currentArrow + string.Empty;
	}

	/// <summary>
	/// Called on a hit after currentScore has been raised. currentScore - MainScore is this arrow's
	/// points. scoreType 0 uses ring scoring; anything else uses updateTargetScore.
	/// </summary>
	public void updateScore ()
	{
		sound.hitSource.Play ();
		if (level.scoreType [currentLevel - 1] == 0) {
			updateRingScore ();
		} else {
			updateTargetScore ();
		}
		// Restores the normal view two seconds after a hit; bulletCamera runs separately for every
		// shot.
		StartCoroutine (delayFxCamera ());
	}

	IEnumerator delayFxCamera ()
	{
		// Shows the bow-held arrow at once, then after 2 s gives the view back to Player[1]'s
		// camera and detaches the follow camera.
		playerArrow.GetComponent<Renderer> ().enabled = true;
		yield return new WaitForSeconds (2f);
		Debug.Log ("Hit");
		Player [1].GetComponent<Camera> ().enabled = true;
		sfxCamera.transform.position = sfxCameraPostion;
		sfxCamera.GetComponent<FollowArrow> ().targetArrow = null;
	}

	void Pause ()
	{
		

		panelNumbers = new int[]{ 4 };
		//PanelState to be set active or not
		uiHandler.panel (panelNumbers);
		uiHandler.UI [4].GetComponent<Pause> ().stateTextField [0].text = levelTarget + string.Empty;
		uiHandler.UI [4].GetComponent<Pause> ().stateTextField [1].text = ringTarget + string.Empty;
		uiHandler.UI [4].GetComponent<Pause> ().stateTextField [2].text = missedArrowTarget + string.Empty;
		uiHandler.UI [4].GetComponent<Pause> ().taskTextField [0].text = "REQUIRE SCORE";
		uiHandler.UI [4].GetComponent<Pause> ().taskTextField [1].text = level.levelTaskText [level.timer [currentLevel - 1]] [0] + level.levelTask [currentLevel - 1] [7] + level.levelTaskText [level.timer [currentLevel - 1]] [1];
		uiHandler.UI [4].GetComponent<Pause> ().taskTextField [2].text = "MISSED ARROWS LESS THAN";
		// The missed-arrow check only counts as met once no arrows remain and fewer than 4 misses
		// were made.
		if (currentArrow != 0) {
			uiHandler.UI [4].GetComponent<Pause> ().stateCompleted (MainScore >= levelTarget, ringHits >= ringTarget, false);
		} else {
			uiHandler.UI [4].GetComponent<Pause> ().stateCompleted (MainScore >= levelTarget, ringHits >= ringTarget, missedArrows < 4);
		}
		//This will stop the game time when menu is pause
		Time.timeScale = 0;
	}

	void Resume ()
	{
		//Game run in normal time speed
		Time.timeScale = 1;
		// Stage 1 or more returns to the aiming panels (0, 6), and stage 0 returns to the
		// pre-get-ready panels (0, 5).
		if (startGameStage >= 1) {
			panelNumbers = new int[]{ 0, 6 };
		} else if (startGameStage == 0) {
			panelNumbers = new int[]{ 0, 5 };
		}

		//PanelState to be set active or not
		uiHandler.panel (panelNumbers);
	}

	void updateRingScore ()
	{
		panelNumbers = new int[]{ 7, 0 };
		//PanelState to be set active or not
		uiHandler.panel (panelNumbers);
		// A gain of 11 is shown as "10" but scored in full, because MainScore takes currentScore
		// below.
		if (currentScore - MainScore == 0) {
			missedArrows++;
			uiHandler.UI [7].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.GetComponent<Text> ().text = "MISS";
		} else if (currentScore - MainScore == 11) {
			uiHandler.UI [7].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.GetComponent<Text> ().text = 10 + string.Empty;
		} else {
			uiHandler.UI [7].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.GetComponent<Text> ().text = (currentScore - MainScore) + string.Empty;
		}
		Debug.Log (currentScore - MainScore);
		// A hit counts toward the ring target when its points reach levelTask[7], the value shown
		// in the task text.
		if (level.levelTask [currentLevel - 1] [7] <= currentScore - MainScore) {
			ringHits++;
		}
		// Bonus arrows are added before the per-shot decrement, so a 9 or 10 leaves totalArrow
		// unchanged and an 11 nets +1.
		if (currentScore - MainScore <= 10 && currentScore - MainScore >= 9) {
			totalArrow++;
		} else if (currentScore - MainScore == 11) {
			totalArrow += 2;
		}
		// Tasks are checked against the new score. If both complete on one hit, the ring message
		// overwrites the score message.
		if (taskDone [0] == 0 && currentScore >= levelTarget) {
			taskDone [0] = 1;
			panelNumbers = new int[]{ 0, 6, 7, 8 };
			//PanelState to be set active or not
			uiHandler.panel (panelNumbers);

			uiHandler.UI [8].transform.GetChild (0).GetComponent<Text> ().text = "SCORE TARGET COMPLETED";
		}
		if (taskDone [1] == 0 && ringHits >= ringTarget) {
			taskDone [1] = 1;
			panelNumbers = new int[]{ 0, 6, 7, 8 };
			//PanelState to be set active or not
			uiHandler.panel (panelNumbers);

			uiHandler.UI [8].transform.GetChild (0).GetComponent<Text> ().text = level.levelTask [currentLevel - 1] [7] + "  RING TARGET COMPLETED";
		}
		// Set on the first hit where misses are still under target, and not cleared by later
		// misses.
		if (taskDone [2] == 0 && missedArrows < missedArrowTarget) {
			taskDone [2] = 1;
			
		}
		// MainScore must be updated only after every points difference above has been taken.
		MainScore = currentScore;
		// Unlike updateTargetScore, both counters here are decremented with no zero check.
		totalArrow--;
		currentArrow--;
		uiHandler.UI [0].GetComponent<ScreenPanel> ().RuningGameState [0].text = MainScore + " / " + levelTarget;
		uiHandler.UI [0].GetComponent<ScreenPanel> ().RuningGameState [1].text = totalArrow + string.Empty;
		uiHandler.UI [0].GetComponent<ScreenPanel> ().RuningGameState [2].text = currentArrow + string.Empty;

	}

	void updateTargetScore ()
	{
		panelNumbers = new int[]{ 7, 0 };
		//PanelState to be set active or not
		uiHandler.panel (panelNumbers);
		if (currentScore - MainScore == 0) {
			missedArrows++;
			uiHandler.UI [7].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.GetComponent<Text> ().text = "MISS";
		} else {
			uiHandler.UI [7].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.GetComponent<Text> ().text = (currentScore - MainScore) + string.Empty;
		}
		// A 200 hit adds only score. A 500 hit counts toward the ring target and earns an arrow,
		// which the decrement below cancels.
		if (currentScore - MainScore == 200) {
			
		} else if (currentScore - MainScore == 500) {
			ringHits++;
			totalArrow++;
		}
		if (taskDone [0] == 0 && currentScore >= levelTarget) {
			taskDone [0] = 1;
			panelNumbers = new int[]{ 0, 6, 8, 7 };
			//PanelState to be set active or not
			uiHandler.panel (panelNumbers);

			uiHandler.UI [8].transform.GetChild (0).GetComponent<Text> ().text = "SCORE TARGET COMPLETED";
			Debug.Log (MainScore);
		}
		if (taskDone [1] == 0 && ringHits >= ringTarget) {
			taskDone [1] = 1;
			panelNumbers = new int[]{ 0, 6, 8, 7 };
			//PanelState to be set active or not
			uiHandler.panel (panelNumbers);

			uiHandler.UI [8].transform.GetChild (0).GetComponent<Text> ().text = "RED TARGET COMPLETED";
		}
		if (taskDone [2] == 0 && missedArrows < missedArrowTarget) {
			taskDone [2] = 1;
		}
		MainScore = currentScore;
		// Both counters stop at 0.
		if (totalArrow != 0) {
			totalArrow--;
		}
		if (currentArrow != 0) {
			currentArrow--;
		}
		uiHandler.UI [0].GetComponent<ScreenPanel> ().RuningGameState [0].text = MainScore + " / " + levelTarget;
		uiHandler.UI [0].GetComponent<ScreenPanel> ().RuningGameState [1].text = totalArrow + string.Empty;
		uiHandler.UI [0].GetComponent<ScreenPanel> ().RuningGameState [2].text = currentArrow + string.Empty;

	}

	/// <summary>
	/// 0 completes the level; 1 and 2 show the same failure panel with 0 coins earned.
	/// </summary>
	public void levelState (int taskNumber)
	{
		if (taskNumber == 0) {
			panelNumbers = new int[]{ 2 };
			levelComplete.TotalCoin.text = totalCoins + string.Empty;
			levelComplete.stateCompleted (MainScore >= levelTarget, ringHits >= ringTarget, missedArrows < missedArrowTarget);
			levelComplete.stateTextField [0].text = levelTarget + string.Empty;
			levelComplete.stateTextField [1].text = ringTarget + string.Empty;
			levelComplete.stateTextField [2].text = missedArrowTarget + string.Empty;
			// The loop starts at 1, so only the ring and missed-arrow flags count and
			// totalTaskDone is at most 2.
			for (int i = 1; i < taskDone.Length; i++) {
				if (taskDone [i] == 1) {
					totalTaskDone++;
				}
			}
			// Example: 2 arrows left and both flags set give 15 + 10 + 10 = 35 coins, and a score
			// of MainScore + 20 + 10.
			int coins = 15 + totalArrow * 5 + totalTaskDone * 5;
			levelComplete.LevelCoin.text = "X " + coins;
			PlayerPrefs.SetInt ("Coin", coins + PlayerPrefs.GetInt ("Coin"));
			int scores = MainScore + totalArrow * 10 + totalTaskDone * 5;
			int totalScore = PlayerPrefs.GetInt ("TotalScore") + scores;
			PlayerPrefs.SetInt ("TotalScore", totalScore);
			levelComplete.LevelScore.text = "SCORE  " + scores;
			levelComplete.TotalCoin.text = PlayerPrefs.GetInt ("Coin") + string.Empty;
			levelComplete.taskTextField [0].text = "REQUIRE SCORE";
			levelComplete.taskTextField [1].text = level.levelTaskText [level.timer [currentLevel - 1]] [0] + level.levelTask [currentLevel - 1] [7] + level.levelTaskText [level.timer [currentLevel - 1]] [1];
			levelComplete.taskTextField [2].text = "MISSED \tARROWS \tLESS \tTHAN";
			if (level.levelTask [currentLevel - 1] [3] < scores) {
				// The stored record is MainScore plus 10 per arrow left, without the task bonus,
				// and is written only when the medal score is below scores.
				PlayerPrefs.SetInt ("record_" + (currentLevel - 1), MainScore + (totalArrow * 10));
			}
			// Stars are 3, 2 or 1 for 2, 1 or 0 flags; keys use the 0-based level index.
			if (totalTaskDone == 2) {
				PlayerPrefs.SetInt ("Star_" + (currentLevel - 1), 3); 
			} else if (totalTaskDone == 1) {
				PlayerPrefs.SetInt ("Star_" + (currentLevel - 1), 2); 
			} else if (totalTaskDone == 0) {
				PlayerPrefs.SetInt ("Star_" + (currentLevel - 1), 1); 
			}
			if (level.levelTask [currentLevel - 1] [3] <= scores) {
				PlayerPrefs.SetInt ("Medal_" + (currentLevel - 1), 1); 
			}
			int levelCompleted = PlayerPrefs.GetInt ("LevelCompleted");
			// Progress advances only when this level is the next one after the highest completed,
			// and only below level 20.
			if (levelCompleted + 1 == currentLevel && currentLevel < 20) {
				PlayerPrefs.SetInt ("LevelCompleted", levelCompleted + 1); 
			}

		} else if (taskNumber == 1) {
			panelNumbers = new int[]{ 3 };
			uiHandler.panel (panelNumbers);
			uiHandler.UI [3].GetComponent<LevelFailed> ().TotalCoin.text = PlayerPrefs.GetInt ("Coin") + string.Empty;
			uiHandler.UI [3].GetComponent<LevelFailed> ().LevelCoin.text = string.Empty + 0;
		} else if (taskNumber == 2) {
			panelNumbers = new int[]{ 3 };
			uiHandler.panel (panelNumbers);
			uiHandler.UI [3].GetComponent<LevelFailed> ().TotalCoin.text = PlayerPrefs.GetInt ("Coin") + string.Empty;
			uiHandler.UI [3].GetComponent<LevelFailed> ().LevelCoin.text = string.Empty + 0;
		}
		// The interstitial is shown for every outcome. The panel call after it is the only one for
		// a completed level, while failures set their panel twice.
		Ad.ShowInterstitial ();
		uiHandler.panel (panelNumbers);
	}

	void takeScreenShot ()
	{

	}

}
