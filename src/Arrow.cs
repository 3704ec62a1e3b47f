/*
 * Flies straight along its starting forward direction without gravity and turns its first
 * qualifying collision into a score. The collided object's tag picks the branch: "Target" scores
 * at multiplier 1, Target_2 to Target_5 get a per-tag reaction and then score at multiplier 100,
 * and "Ground" refreshes the score display and destroys the arrow. Every branch sets fire, so
 * later collisions do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Arrow : MonoBehaviour {
	


	public float MuzzleVelocity = 790F;
	public bool fire;
	   
	private Vector3 initialVelocity;
	gamecontroller GameController;
	

      void Start()
	{
		fire = false;


		initialVelocity = transform.forward * MuzzleVelocity;

		Rigidbody R=this.gameObject.AddComponent<Rigidbody>();
		R.useGravity=false;
		R.velocity=initialVelocity;

		transform.forward = initialVelocity.normalized;


	}


	void FixedUdate()
	{
		
	}





	void OnTriggerEnter(Collider other)
	{
		
		if(other.gameObject.tag=="CameraLimit") {
			
		}

	}




	void OnCollisionEnter(Collision collision)
	{

		if (collision.gameObject.tag == "Target" && fire == false)
		{

			scoreHit(collision.gameObject, collision.contacts[0].point, 1);
			Debug.Log ("Target");
		}
		else if ((collision.gameObject.tag == "Target_2" || collision.gameObject.tag == "Target_3" || collision.gameObject.tag == "Target_4" || collision.gameObject.tag == "Target_5") && fire == false)
		{
			
			if(collision.gameObject.tag=="Target_2"){
				if(collision.gameObject.GetComponent<Animator>())
				collision.gameObject.GetComponentInParent<Animator>().enabled=false;
				Destroy(collision.gameObject,1.5f);
				if(!collision.gameObject.GetComponent<Rigidbody>()){
					collision.gameObject.AddComponent<Rigidbody>();
					collision.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.forward*100f);
				}
			}
			
			
			
			
			else if(collision.gameObject.tag=="Target_3"){
				if(collision.gameObject.GetComponentInParent<Animator>())
				collision.gameObject.GetComponentInParent<Animator>().enabled=false;
				// Target_3 acts on the parent: the whole parent object is destroyed after 1.5 s
				// and gets a Rigidbody pushed along world +Z with force 100.
				Destroy(collision.gameObject.transform.parent.gameObject,1.5f);
				collision.gameObject.transform.parent.gameObject.AddComponent<Rigidbody>();
				collision.gameObject.transform.parent.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.forward*100f);
				
			}else if(collision.gameObject.tag=="Target_4"){
				// The hit object must carry a levelType4 component, or this call throws.
				StartCoroutine(collision.gameObject.GetComponent<levelType4>().dropWater());
				
			}else if(collision.gameObject.tag=="Target_5"){
				Destroy(collision.gameObject,1.5f);
				if(!collision.gameObject.GetComponent<Rigidbody>()){
					collision.gameObject.AddComponent<Rigidbody>();
					collision.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.forward*100f);
				}
			}
			// Scoring runs after the reaction, so for Target_2, Target_3 and Target_5 the arrow is
			// parented to an object already set to be destroyed and goes with it after 1.5 s.
			scoreHit(collision.gameObject, collision.contacts[0].point, 100);
	
		}
		else if(collision.gameObject.tag=="Ground" && fire==false)
		{
			fire = true;

			GameController=(gamecontroller)FindObjectOfType(typeof(gamecontroller));
			GameController.updateScore();
			
			transform.GetComponent<Rigidbody>().isKinematic = true;
			transform.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);

			Destroy(this.gameObject);
			
			StartCoroutine(disableRigidBody());
			
		}

	}
	
	
	
	void collideArrow(){
		
		
		
	}
	
	void scoreHit(GameObject hitObj, Vector3 objPosition = new Vector3(), int multiplier = 1)
	{
		// scoreHit disables this collider further down, so this early return makes a second call
		// on the same arrow do nothing.
		if (!transform.GetComponent<MeshCollider>().enabled){return;}

		Time.timeScale = 1;

		transform.GetChild(1).GetComponent<AS_rotation> ().enabled = false;//get stablizer object
		

				// The default argument is the zero vector, so a contact point exactly at the world
				// origin leaves the arrow where it is.
				if (objPosition != new Vector3()) { transform.position = objPosition; }
				fire = true;

				GameController = (gamecontroller)FindObjectOfType (typeof(gamecontroller));
				string targetName = hitObj.name;
				string[] nameParts = targetName.Split ('_');
				Debug.Log (targetName);
				// Points are the number after the first underscore in the target's name times the
				// multiplier: a target named Board_3 hit at multiplier 100 gives 300. A name with
				// no underscore or a non-numeric part throws.
				int points = (int.Parse (nameParts [1]) * multiplier);

				GameController.currentScore += points;
				GameController.updateScore ();
				transform.GetComponent<MeshCollider> ().enabled = false;
				transform.GetComponent<Rigidbody> ().isKinematic = true;
				transform.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);

				Destroy (transform.GetComponent<Rigidbody> ());
				StartCoroutine (disableRigidBody ());
				transform.parent = hitObj.transform;


	}
	
	
	
	
	
	
	
	IEnumerator disableRigidBody()
	{
		yield return new WaitForSeconds(1);
	}
	
}
