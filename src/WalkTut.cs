/*
 * Drives tutorial walking: after StartGame hides all UI, each physics step sets horizontal
 * velocity from speed and facing until the level is complete; UI[6] shows only while facing left,
 * started and standing.
 */
using UnityEngine;

public class WalkTut : AbstractBehaviour {
	private bool ready = false;
	public GameObject[] UI;
	public GameObject nextLevelTutGO;
	private NextLevelTut nextLevelTut;
	public float speed = 150f;
	
	// Use this for initialization
	void Start () {
		nextLevelTut = nextLevelTutGO.GetComponent<NextLevelTut>();
	}
	
	void FixedUpdate () {
		if(ready && !nextLevelTut.levelComplete){
			
			// Casting the direction gives +150 for Right and -150 for Left at the default speed.
			float x = speed * (int)inputState.direction;
			body2d.velocity = new Vector2(x, body2d.velocity.y);
		}
		
		
		if(inputState.direction == Directions.Left && ready && collisionState.standing){
			
			UI[6].SetActive(true);
		}
		else{
			UI[6].SetActive(false);
			
		}
		
	}
	
	public void StartGame(){	
		ready = true;
		for(int x = 0; x < UI.Length; x++){
			UI[x].SetActive(false);
		}
	}
	
}
