/*
 * Target that takes projectiles: each Projectile-tagged hit is destroyed and lowers timesHit, and
 * at zero the object deactivates.
 */
using UnityEngine;

public class KillWithBullets : MonoBehaviour {
	
	public GameObject nextLevel;
	public int timesHit = 3;

	void Awake(){
		nextLevel = GameObject.Find ("NextLevel");
	}


	void OnTriggerEnter2D(Collider2D target){
		if(target.tag == "Projectile"){
			Destroy (target.gameObject);
			timesHit--;
			if(timesHit <= 0){
				Destroy ();
			}
		}
	}

	void Destroy(){
		gameObject.SetActive(false);
		// Resetting to 3 means a reactivated object again needs three hits, whatever the inspector
		// value was.
		timesHit = 3;
	}
}
