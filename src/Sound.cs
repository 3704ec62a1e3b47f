/*
 * Adds two AudioSources at start, one loaded with the bow clip and one with the hit clip, both
 * using custom rolloff and left stopped.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	public AudioClip bow;
	public AudioClip hit;
	
	
	[HideInInspector]
	public AudioSource bowSource;
	[HideInInspector]
	public AudioSource hitSource;

	void Start()
	
	{
		bowSource = gameObject.AddComponent<AudioSource>();
		hitSource = gameObject.AddComponent<AudioSource>();
	
		
		bowSource.clip = bow;
		hitSource.clip = hit;

		bowSource.rolloffMode = AudioRolloffMode.Custom;
		hitSource.rolloffMode = AudioRolloffMode.Custom;
		
		bowSource.Stop();
		hitSource.Stop();
	}




	
	// Update is called once per frame
	void Update () {
	
	}
}
