/*
 * Acts as the tutorial goal: on player entry it plays a sound, hides and stops the player and
 * shows the finish animation. FixedUpdate then counts down, marks the tutorial finished and loads
 * World1. SkipTutorial sets the same flag and loads MainMenu at once.
 */
using UnityEngine;

public class NextLevelTut : MonoBehaviour {
	public bool levelComplete = false;
	private bool skipped = false;
	private AudioSource audio;
	public GameObject finishAnimation;
	public GameObject player;
	private float timeLimit = 0.85f;
	
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
	}
	
	private void OnTriggerEnter2D(Collider2D target){
		
		if(target.tag == "Player"){
			levelComplete = true;
			audio.Play ();
			player.GetComponent<SpriteRenderer>().enabled = false;
			finishAnimation.SetActive(true);
			player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		}
		
	}

	void FixedUpdate(){
		if(levelComplete){
			timeLimit -= Time.deltaTime;
			// Time.deltaTime inside FixedUpdate is the fixed step, so at Unity's default 0.02
			// seconds this takes about 43 steps.
			if(timeLimit <= 0){
				finishAnimation.SetActive(false);
				PlayerPrefs.SetInt("tutFinished", 1);
				UnityEngine.SceneManagement.SceneManager.LoadScene("World1");
			}
			
		}
	}

	
	public void SkipTutorial(){
		skipped = true;
		PlayerPrefs.SetInt("tutFinished",1);
		UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
		
	}
}
