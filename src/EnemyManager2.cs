/*
 * Handles player contact with enemies and spikes. Spikes play their animation for half a second
 * before the respawn, while other objects respawn the player at once. If a MoveEnemiesOnDeath
 * object is set, its listed enemies are then returned to their start positions.
 */
using UnityEngine;
using System.Collections;

public class EnemyManager2 : MonoBehaviour {

	public GameObject levelManagerGO;
	LevelManager levelManager;
	public GameObject moveEnemiesGO;
	MoveEnemiesOnDeath moveEnemiesOnDeath;
	// Use this for initialization
	void Start () {
		levelManager = levelManagerGO.GetComponent<LevelManager> ( );
		if(moveEnemiesGO != null)
		moveEnemiesOnDeath = moveEnemiesGO.GetComponent<MoveEnemiesOnDeath> ( );
	}
	
	/// <summary>
	/// Returning IEnumerator makes Unity run this callback as a coroutine, so the spikes branch can
	/// wait without stalling the frame.
	/// </summary>
	IEnumerator OnTriggerEnter2D (Collider2D target) {
		if(target.tag == "Player"){
			if(gameObject.tag == "Spikes")
			{
				Animator animator = gameObject.GetComponent<Animator>();
				animator.enabled = true;
				// Waits for delayRespawn's 0.5 s before turning the animator off and respawning.
				yield return StartCoroutine(delayRespawn ());
				animator.enabled = false;
				levelManager.RespawnPlayer ();
			}
			else
			levelManager.RespawnPlayer ();
			if(moveEnemiesGO != null)
			moveEnemiesOnDeath.MoveEnemies ( );
		}

	}

	IEnumerator delayRespawn()
	{
		yield return new WaitForSeconds (.5f);

	}
}
