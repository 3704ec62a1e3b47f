using UnityEngine;

/// <summary>
/// Shows a full-screen texture while a scene loads; kept across scene loads.
/// </summary>
public class LoadingScreen : MonoBehaviour {

	// load a texture using the inspector
	public Texture loadingTexture;
	bool loading = true;

	void Awake()
	{
		// Surviving scene loads lets it draw during the load itself.
		DontDestroyOnLoad(gameObject);
	}

	// check if game is loading every frame
	void Update()
	{
		// The flag is read each frame, so the overlay hides on the first frame after loading ends.
		if(Application.isLoadingLevel == true)
			loading = true;
		else
			loading = false;
	}

	// show the loading texture
	void OnGUI()
	{
		if(loading == true)
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), loadingTexture, ScaleMode.StretchToFill);

	}
}
