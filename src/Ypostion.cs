using UnityEngine;

/// <summary>
/// Eases this object's local position toward the transform picked by currentTarget.
/// </summary>
public class Ypostion : MonoBehaviour {

	public Transform[] yPostion;
	
	public int currentTarget;
	public float speedFactor = 0.1f;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		updateYpostion();
	}


	void updateYpostion(){
		// A fixed factor per frame makes the speed depend on frame rate; currentTarget must stay
		// within yPostion.
		transform.localPosition=Vector3.Lerp(transform.localPosition, yPostion[currentTarget].localPosition,speedFactor);
	}

}
