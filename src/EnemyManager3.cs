/*
 * Respawns the player through the LevelManager when a Player-tagged collider enters this trigger;
 * a Spikes-tagged object also toggles its Animator first.
 */
using UnityEngine;

public class EnemyManager3 : MonoBehaviour {
	
	public GameObject levelManagerGO;
	LevelManager levelManager;
	public GameObject moveEnemiesGO;
	MoveEnemiesOnDeath moveEnemiesOnDeath;
	// Use this for initialization
	void Start () {
		levelManager = levelManagerGO.GetComponent<LevelManager> ( );
	}
	
	void OnTriggerEnter2D (Collider2D target) {
		if(target.tag == "Player"){
			if(gameObject.tag == "Spikes")
			{
				Animator animator = gameObject.GetComponent<Animator>();
				// The Animator is turned off again in the same call, so no animation time passes
				// before the respawn.
				animator.enabled = true;
				animator.enabled = false;
				levelManager.RespawnPlayer ();
			}
			else
			levelManager.RespawnPlayer ();
		}
		
	}
}
