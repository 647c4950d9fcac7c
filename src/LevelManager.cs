/*
 * Runs the player's death and respawn cycle. RespawnPlayer counts deaths for interstitial ads,
 * sets dead, and hides and freezes the player at once. Update then counts down half a second, and
 * die() moves the player to startingPosition, restores them and faces them right. The dead flag
 * gates every step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {

	public GameObject startingPosition;
	public GameObject playerGO;
	PlayerManager player;
	InputState inputState;
	public GameObject deathParticle;
	public float respawnDelay;
	public GameObject googleAdsGO;
	GoogleMobileAdsDemoHandler googleAdsScript;
	public int deaths;
	bool dead = false;
	float timeLimit = .5f;
	// Use this for initialization
	void Start () {
		player = playerGO.GetComponent<PlayerManager> ( );
		inputState = playerGO.GetComponent<InputState> ( );
		googleAdsScript = googleAdsGO.GetComponent<GoogleMobileAdsDemoHandler> ( );
		deaths = 0;
	}

	public void RespawnPlayer()
	{
		// Ad cadence: death 5 requests an interstitial, and death 8 shows it if it has loaded and
		// resets the count, so the cycle repeats every eight deaths.
		deaths++;
		if(deaths == 5)
		{
			googleAdsScript.RequestInterstitial ();
		}
		if(deaths == 8)
		{
			if(googleAdsScript.interstitial.IsLoaded())
			{
				googleAdsScript.ShowInterstitial ();
			}
			deaths = 0;

		}
		dead = true;
		delayRespawnCo();
	
			
	}

	void Update()
	{
		if(dead)
		{
			// timeLimit is reset to .5 on every frame while alive, so each death gets the full
			// half-second.
			timeLimit -= Time.deltaTime;
			if(timeLimit < 0)
			{
				die ();
			}
		}
		else
		{
			timeLimit = .5f;
		}
	}
	void delayRespawnCo()
	{
		if(dead)
		{
			Instantiate (deathParticle, player.transform.position,player.transform.rotation);
			player.GetComponent<Renderer> ().enabled = false;
			player.GetComponent<CircleCollider2D> ().enabled = false;
			// Using |= keeps any other constraints, and die() clears only these two bits.
			player.GetComponent<Rigidbody2D> ( ).constraints |= RigidbodyConstraints2D.FreezePositionX;
			player.GetComponent<Rigidbody2D> ( ).constraints |= RigidbodyConstraints2D.FreezePositionY;
		}
	}

	void die()
	{

		if(dead)
		{
			player.transform.position = startingPosition.transform.position;
			player.GetComponent<Renderer> ().enabled = true;
			player.GetComponent<CircleCollider2D> ().enabled = true;
			inputState.direction = Directions.Right;
			player.GetComponent<Rigidbody2D> ( ).constraints &= ~RigidbodyConstraints2D.FreezePositionX;
			player.GetComponent<Rigidbody2D> ( ).constraints &= ~RigidbodyConstraints2D.FreezePositionY;
			dead = false;
		}
	}
}
