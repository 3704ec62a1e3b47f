using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds text fields for in-game state.
/// </summary>
public class ScreenPanel : MonoBehaviour {

	public Text[] RuningGameState;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
