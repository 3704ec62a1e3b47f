using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level-failed screen; holds coin text fields only.
/// </summary>
public class LevelFailed : MonoBehaviour {

	public Text LevelCoin;
	public Text TotalCoin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
