using UnityEngine;

/// <summary>
/// Moves this object smoothly toward the current arrow.
/// </summary>
public class FollowArrow : MonoBehaviour {
	
	
	public bool follow;
	public GameObject targetArrow ;
	
	private int arrowFrames;
	
	
	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void LateUpdate () {
		
		// Following starts only after the arrow has existed for more than three frames.
		arrowFrames++;
		if(targetArrow!=null && arrowFrames>3){
			
			// Eases about five times the frame time of the remaining distance each frame.
			transform.position = Vector3.Lerp (transform.position,targetArrow.transform.position,Time.deltaTime*5); 
		}
		if(targetArrow==null){
			
			// Resets the delay so the next arrow again waits three frames.
			arrowFrames=0;
		}
	}
}
