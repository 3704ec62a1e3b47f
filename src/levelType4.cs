/*
 * dropWater, started by Arrow on a hit, untags the object and removes its mesh collider so it
 * scores once, sets FixedRotation's target, steps Ypostion after 1 s, and resets the rotation 5 s
 * later.
 */
using UnityEngine;
using System.Collections;

public class levelType4 : MonoBehaviour {
	
	public FixedRotation fixedRotation ;

	public Ypostion yposition ;
	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public IEnumerator dropWater(){
		
		gameObject.tag="Untagged";
		
		Destroy(this.GetComponent<MeshCollider>());
		
		fixedRotation.targetObject=fixedRotation.targetRotation;
		yield return new WaitForSeconds(1);
		yposition.currentTarget+=1;
		yield return new WaitForSeconds(5);
		fixedRotation.targetObject=fixedRotation.defaultRotation;
	}
}
