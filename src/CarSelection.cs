/*
 * Runs the two-car selection screen. The static carNumber (1 or 2) drives it: checkLockIcon,
 * called after every change, refreshes the arrows, car sprite, lock icon and buy or cost panels
 * from unlock flags loaded from PlayerPrefs, while Update eases four spec bars toward that car's
 * row of specsSize. Buying deducts the price from the saved "Coin" total and saves the car's
 * unlock flag; Drive_bttn saves the choice under "car" only if it is unlocked, then loads
 * LevelSelection.
 */
using UnityEngine;
using UnityEngine.UI;




public class CarSelection : MonoBehaviour {
	
	
	public GameObject _Camera;
	public float smooth;
	
	public static string player_car;
	public static int carNumber;
	public Text TotalCoin;
	
	
	public Text insufficient;
	public Image[]lockIcon;
	public Button buy;
	public GameObject[]CostText;
	public GameObject[]BuyText;

	Vector3 newPosition;
	Button nextButton;
	Button prevButton;
	Button carButton3;
	
	private int totalCoins;
	
	public Sprite[]car;
	public Image car_;
	public GameObject storePanel;

	public Image[] specs;

	/// <summary>
	/// Indexed by carNumber directly, so slots 1 and 2 are the cars; loadUnlockFlags overwrites
	/// them from PlayerPrefs, where a missing key reads as 0 and so shows as locked.
	/// </summary>
	private int[]unlockFlags=new int[]{0,1,1};
	private int[] price=new int[] {0,0,5000};
	
	/// <summary>
	/// One row per car, indexed by carNumber - 1, and one column per spec bar; values are target
	/// widths for sizeDelta.x.
	/// </summary>
	public int[,] specsSize=new int[,]{
	
		{-50,-60,-80,-60},
		{-40,-50,-70,-30}
	
	};
	void Awake(){
	
		
	}


	void Start () {

		totalCoins = PlayerPrefs.GetInt("Coin");
		loadUnlockFlags();
		
		TotalCoin.text=totalCoins+string.Empty;
		nextButton=GameObject.Find("Next").GetComponent<Button>();
		prevButton=GameObject.Find("Prev").GetComponent<Button>();
		
		carNumber=1;
		checkLockIcon();
		
		
		if(PlayerPrefs.GetInt("soundOnOff")==0 && AudioListener.pause){
			AudioListener.pause=false;
		}
	
	

	}
	
	void Update () {
		changeStat();
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
		
		
	}
	
	void loadUnlockFlags(){
	
		unlockFlags[1]=PlayerPrefs.GetInt("car1");
		unlockFlags[2]=PlayerPrefs.GetInt("car2");
	}
	
	void changeStat(){
	
		// Lerp with t = deltaTime closes a fraction of the gap each frame, so bars ease toward the
		// target: at 60 fps a bar at -80 heading to -60 moves to about -79.67.
		float specs0=Mathf.Lerp(specs[0].rectTransform.sizeDelta.x,specsSize[carNumber-1,0],1.0f*Time.deltaTime );
		float specs1=Mathf.Lerp(specs[1].rectTransform.sizeDelta.x,specsSize[carNumber-1,1],1.0f*Time.deltaTime );
		float specs2=Mathf.Lerp(specs[2].rectTransform.sizeDelta.x,specsSize[carNumber-1,2],1.0f*Time.deltaTime );
		float specs3=Mathf.Lerp(specs[3].rectTransform.sizeDelta.x,specsSize[carNumber-1,3],1.0f*Time.deltaTime );
		
		
		specs[0].rectTransform.sizeDelta=new Vector2(specs0,specs[0].rectTransform.sizeDelta.y);
		specs[1].rectTransform.sizeDelta=new Vector2(specs1,specs[1].rectTransform.sizeDelta.y);
		specs[2].rectTransform.sizeDelta=new Vector2(specs2,specs[2].rectTransform.sizeDelta.y);
		specs[3].rectTransform.sizeDelta=new Vector2(specs3,specs[3].rectTransform.sizeDelta.y);
	}
	
	public void left_bttn()
	{
		if(carNumber>1)
		{
			carNumber--; checkLockIcon();
		} 
	}

	public void right_bttn()
	{
		if(carNumber<2)
		{
			carNumber++; checkLockIcon();
		}
	}
	

	public void store(){
		
	}

    /// <summary>
    /// busNumber must be 1 or 2, because checkLockIcon indexes car[busNumber - 1] and
    /// unlockFlags[busNumber] with no range check.
    /// </summary>
    public void busselection(int busNumber)
    {
        carNumber = busNumber; checkLockIcon();
    }

    public void Drive_bttn()
	{
		if(carNumber==1 && unlockFlags[carNumber]==1){
			PlayerPrefs.SetInt("car", 1);
		}
		if(carNumber==2 && unlockFlags[carNumber]==1){
			PlayerPrefs.SetInt("car", 2);
		}
		
		Application.LoadLevel("LevelSelection");
	}


	public void Buy_bttn(){
		
		// With 6000 coins, buying car 2 at price 5000 saves 1000 to "Coin" and sets "car2" to 1.
		if(totalCoins>=price[carNumber] ){
		
			int TotalRemainingCoins=totalCoins-price[carNumber];
			PlayerPrefs.SetInt("Coin", TotalRemainingCoins);
		
			if(carNumber==1)
			PlayerPrefs.SetInt("car1", 1);
			if(carNumber==2)
			PlayerPrefs.SetInt("car2", 1);
			
			// Must run after the PlayerPrefs write, because checkLockIcon reloads the unlock flags
			// from PlayerPrefs and only then shows the car as owned.
			checkLockIcon();
			
			// Kept in step with the saved total, so a second buy in this scene is checked against it.
			totalCoins=TotalRemainingCoins;
			TotalCoin.text=TotalRemainingCoins+string.Empty;
		}
		else{

			storePanel.SetActive(true);
		}
	}
	
	public void Select_bttn(){
		Debug.Log("Select_bttn");
	}


	public void Back_bttn(){
		Application.LoadLevel("MainMenu");
	}


	public void checkLockIcon(){
	
		if(carNumber==1){
			
			nextButton.interactable=false;
			
		}else{
			
			nextButton.interactable=true;
		}
		
		if(carNumber==2){
			
			prevButton.interactable=false;
			
		}else{
			
			prevButton.interactable=true;
		}
		
		car_.overrideSprite=car[carNumber-1];
		storePanel.SetActive(false);
		loadUnlockFlags();
		if(unlockFlags[carNumber]==1){
			
			lockIcon[0].enabled=false;
			buy.interactable=false;
			BuyText[0].transform.parent.transform.gameObject.SetActive(false);
			CostText[0].transform.parent.transform.gameObject.SetActive(false);
			
			
			
		}else{
			
			// The cost panel is switched on only for car 2; for any other locked car it keeps its
			// previous state.
			if(carNumber==2){
				CostText[0].transform.parent.transform.gameObject.SetActive(true);
			}
			
			CostText[0].GetComponent<Text>().text=price[carNumber]+string.Empty;
			
			lockIcon[0].enabled=true;
			buy.interactable=true;
			
			
			BuyText[0].transform.parent.transform.gameObject.SetActive(true);
		}
		
		
	}
	
	
	

	
	public void  storeBttn(){
		
		
		
		
	}
}
