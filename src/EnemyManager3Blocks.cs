/*
 * Kill trigger for levels that use gem-controlled blocks. A Player touching it respawns, and
 * unless this object is tagged Spikes, GemManager first restores every gem and block.
 */
using UnityEngine;

public class EnemyManager3Blocks : MonoBehaviour {
	
	public GameObject levelManagerGO;
	LevelManager levelManager;
	public GameObject gemManagerGO;
	GemManager gemManager;
	// Use this for initialization
	void Start () {
		levelManager = levelManagerGO.GetComponent<LevelManager> ( );
		gemManager = gemManagerGO.GetComponent<GemManager>();
	}
	
	void OnTriggerEnter2D (Collider2D target) {
		if(target.tag == "Player"){
			if(gameObject.tag == "Spikes")
			{
				levelManager.RespawnPlayer ();
			}
			else{
				// Resets gems and blocks in the same trigger call, before the respawn.
				gemManager.OnPlayerKilled();
				levelManager.RespawnPlayer ();
			}
				
		}
		
	}
}
