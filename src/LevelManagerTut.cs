/*
 * Handles a tutorial death in two phases: RespawnPlayer marks the player dead and at once hides
 * it, disables its collider, freezes its position and spawns a death particle; Update then counts
 * down, and die returns it to the start facing right.
 */
using UnityEngine;

public class LevelManagerTut : MonoBehaviour {
	public GameObject startingPosition;
	public GameObject playerGO;
	private PlayerManager player;
	private InputState inputState;
	public GameObject deathParticle;
	public float respawnDelay;
	/// <summary>
	/// Seconds to wait while dead before die runs; Update resets it to 0.5 on every frame the
	/// player is alive, so each death waits the full time.
	/// </summary>
	private float timeLimit = 0.5f;
	private bool dead;

	// Use this for initialization
	void Start () {
		player = playerGO.GetComponent<PlayerManager>();
		inputState = playerGO.GetComponent<InputState>();
	}

	public void RespawnPlayer(){
		dead = true;
		delayRespawnCo();
		
	}

	void Update(){
		if(dead == true){
			timeLimit -= Time.deltaTime;
			// Strict comparison, so die runs only once the accumulated frame time exceeds 0.5
			// seconds.
			if(timeLimit < 0){
				die();
			}
			
			
			
		}
		else{
			timeLimit = 0.5f;
		}
		
	}
	
	
	private void delayRespawnCo(){
		if(dead){
			Instantiate(deathParticle, player.transform.position, player.transform.rotation);
			player.GetComponent<Renderer>().enabled = false;
			player.GetComponent<CircleCollider2D>().enabled = false;
			// Using |= adds the X and Y freezes while keeping any other constraint bits; die
			// clears just these two.
			player.GetComponent<Rigidbody2D>().constraints |= RigidbodyConstraints2D.FreezePositionX;
			player.GetComponent<Rigidbody2D>().constraints |= RigidbodyConstraints2D.FreezePositionY;
  		
		}
	}
	
	private void die(){
		if(dead){
			player.transform.position = startingPosition.transform.position;
			player.GetComponent<Renderer>().enabled = true;
			player.GetComponent<CircleCollider2D>().enabled = true;
			inputState.direction = Directions.Right;
			player.GetComponent<Rigidbody2D>().constraints &= ~RigidbodyConstraints2D.FreezePositionX;
			player.GetComponent<Rigidbody2D>().constraints &= ~RigidbodyConstraints2D.FreezePositionY;
			dead = false;
			
		}
		
	}
}
