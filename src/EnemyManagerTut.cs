/*
 * Acts as a hazard: when any collider tagged Player enters, it asks the level manager fetched at
 * Start to respawn the player.
 */
using UnityEngine;

public class EnemyManagerTut : MonoBehaviour {
	public GameObject levelManagerTutGO;
	private LevelManagerTut levelManagerTut;
	// Use this for initialization
	void Start () {
		levelManagerTut = levelManagerTutGO.GetComponent<LevelManagerTut>();
	}

	private void OnTriggerEnter2D(Collider2D target){
		if(target.tag == "Player"){
			levelManagerTut.RespawnPlayer();	
		}

	}
}
