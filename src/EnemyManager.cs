/*
 * Kills the player on contact: when a Player-tagged collider enters this trigger, the LevelManager
 * respawns them.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {

	public GameObject levelManagerGO;
	LevelManager levelManager;
	// Use this for initialization
	void Start () {
		levelManager = levelManagerGO.GetComponent<LevelManager> ( );
	}
	
	void OnTriggerEnter2D (Collider2D target) {
		if(target.tag == "Player"){
			levelManager.RespawnPlayer ();
		}
	}
}
