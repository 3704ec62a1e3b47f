using UnityEngine;

/// <summary>
/// Eases this object's rotation toward the rotation of targetObject.
/// </summary>
public class FixedRotation : MonoBehaviour {

	public Transform targetObject;
	public Transform targetRotation;
	public Transform defaultRotation;
	public float speedFactor = 0.1f;

	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.Lerp (transform.rotation, targetObject.rotation, speedFactor);
	}
}
