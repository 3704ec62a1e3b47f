/*
 * Exposes a public method that destroys this component's GameObject.
 */
using UnityEngine;

public class DestroyMe : MonoBehaviour {

	

	public  void destroyMe(){
		
		Destroy(this.gameObject);
		
	}
	
}
