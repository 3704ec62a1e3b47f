/*
 * Holds the level-complete panel's fields; stateCompleted shows each of three stars by enabling or
 * disabling its Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour {
	
	public Text[]taskTextField;
	public Text[]stateTextField;
	public Image[]star;
	public Text LevelCoin;
	public Text TotalCoin;
	public Text LevelScore;
	
	public void stateCompleted(bool st1,bool st2,bool st3){

		Debug.Log(st1+" "+st2+" "+st3);
        star[0].enabled = st1;
        star[1].enabled = st2;
        star[2].enabled = st3;
	}
}
