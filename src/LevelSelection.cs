/*
 * Builds the level grid at Start from saved progress: each child button is labelled x+1, only the
 * first and those up to the saved "LevelCompleted" index are clickable, children from index 10 on
 * start hidden, and medal and star images are whitened from "Medal_x" and "Star_x". Paging
 * switches between the first ten children and the rest. Choosing a button saves the number leading
 * its name as "CurrentLevel" and loads the Level1 scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;



public class LevelSelection : MonoBehaviour {
	
	public static int LevelCompleted;
	public Image btnContainer;
	
	int pageNumber;
	
	int player_name=0;
	int levelCompleted=0;
	int bttnCount;
	
	void Start () {
		if(PlayerPrefs.GetInt("soundOnOff")==0 && AudioListener.pause){
			AudioListener.pause=false;
		}
		levelCompleted=PlayerPrefs.GetInt("LevelCompleted");
		Debug.Log(levelCompleted);
		
		GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("VolumeLevel");
		GetComponent<AudioSource>().enabled=true;
		
		
		for (int x=0; x< btnContainer.gameObject.transform.childCount; x++) {
			btnContainer.gameObject.transform.GetChild(x).GetChild(0).GetComponent<Text>().text=string.Empty+(x+1);
			if(x!=0){
				btnContainer.gameObject.transform.GetChild(x).GetComponent<Button>().interactable=false;
			}
			
			if(x>=10){
				btnContainer.gameObject.transform.GetChild(x).gameObject.SetActive(false);
			}
			
			// With LevelCompleted = 3, children 0 to 3, labelled 1 to 4, become clickable.
			if(levelCompleted>=x){
				btnContainer.gameObject.transform.GetChild(x).GetComponent<Button>().interactable=true;
			}
			
			
			Debug.Log( PlayerPrefs.GetInt("Medal_"+x));
			
			if(PlayerPrefs.GetInt("Medal_"+x)==1){
				
				btnContainer.gameObject.transform.GetChild(x).transform.GetChild(2).GetComponent<Image>().color=Color.white;
			
			
			}
			
			
			// Star_x must not exceed the star container's child count, or GetChild throws.
			for(int st=0;st<PlayerPrefs.GetInt("Star_"+x);st++){
				btnContainer.gameObject.transform.GetChild(x).transform.GetChild(1).transform.GetChild(st).GetComponent<Image>().color=Color.white;
			
			
			}
			
			
			
		}
		
		
		
	}
	
	void showPage(int page){
		
		for(int x=0;x< btnContainer.gameObject.transform.childCount;x++){
			
			btnContainer.gameObject.transform.GetChild(x).gameObject.SetActive(false);
			
			if(page==1){
				
				if(x>=0 && x<10)
				btnContainer.gameObject.transform.GetChild(x).gameObject.SetActive(true);
			}
			if(page==2){
				
				if(x>=10)
				btnContainer.gameObject.transform.GetChild(x).gameObject.SetActive(true);
			}
		}
	}
	
	void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			
			Application.LoadLevel("Vehicleselect");
			
		}
		
	}
	
	public void left_bttn()
	{
		// pageNumber 0 shows page 1 and 1 shows page 2; the bounds keep it in that range.
		if(pageNumber>0)
		{
			pageNumber--;showPage(1);
		} 
	}
	
	public void right_bttn()
	{
		if(pageNumber<1)
		{
			pageNumber++;showPage(2);
		}
	}
	
	
	
	public void bttnDown(BaseEventData eventData){
		if(eventData.selectedObject==null){return;}
		string[] nameParts=eventData.selectedObject.name.Split('_');
		
		// A selected object named 7_Button saves CurrentLevel 7; a name without digits before the
		// underscore throws.
		int levelNumber=int.Parse(nameParts[0]);
		
		PlayerPrefs.SetInt("CurrentLevel",levelNumber);
		
		Application.LoadLevel("Level1");
	}
	
	public void LevelSelection_Back(){
		Debug.Log("Load Velect Selection Screen");
		Application.LoadLevel("Vehicleselect");
	}
}
