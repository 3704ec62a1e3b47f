using UnityEngine;

/// <summary>
/// The arrow's stabilizer: spins about the arrow's axis while the arrow flies. Arrow disables it
/// when the arrow sticks.
/// </summary>
public class AS_rotation : MonoBehaviour {

	public float speed = 720f;

	// Update is called once per frame
	void Update () {
		transform.localEulerAngles += new Vector3 (0, 0, speed * Time.deltaTime);
	}
}
