using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the level's panels by number: 0 game screen, 1 level start, 2 level complete, 3 level
/// failed, 4 pause, 5 before the start, 6 aiming, 7 hit result, 8 task banner.
/// </summary>
public class UIHandler : MonoBehaviour {

	public GameObject[] UI;
	public GameObject timer;
	public Slider fireTrigger;
	[HideInInspector]
	public bool fireTriggerStart;

	// Update is called once per frame
	void Update () {
		// The trigger drains while the bow is drawn; gamecontroller refills it for the next shot.
		if (fireTriggerStart) {
			fireTrigger.value -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Shows exactly the listed panels and hides the rest.
	/// </summary>
	public void panel (int[] panelNumbers) {
		for (int i = 0; i < UI.Length; i++) {
			UI [i].SetActive (System.Array.IndexOf (panelNumbers, i) >= 0);
		}
	}
}
