/*
 * Works as a tutorial checkpoint that adjusts the bubble's walking, wall slide and swipe hint
 * according to this object's own tag. A touch or Escape afterwards restores the walking speed
 * saved at Start.
 */
using UnityEngine;

public class TutorialCheckpoint : AbstractBehaviour {
public GameObject bubble;
private WalkTut walkTut;
private Jump jump;
private WallSlide wallSlide;
private float OGwalkspeed;
private bool screenTapped = false;
public bool paused = false;
public GameObject handSwipe;

	// Use this for initialization
	void Start () {
		walkTut = bubble.GetComponent<WalkTut>();
		jump = bubble.GetComponent<Jump>();
		wallSlide = bubble.GetComponent<WallSlide>();
		collisionState = bubble.GetComponent<CollisionState>();
		// Saved before any checkpoint sets speed to zero, so resuming brings back the configured
		// value.
		OGwalkspeed = walkTut.speed;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0 || Input.GetKeyDown(KeyCode.Escape)){
			if(paused){
				walkTut.speed = OGwalkspeed;
				handSwipe.SetActive(false);
				print ("swag");
				
			}
		}
		// The swipe hint reappears on every frame the bubble is touching a wall.
		if(collisionState.onWall){
			handSwipe.SetActive(true);
		}
	}
	
	private void OnTriggerEnter2D(Collider2D other){
		
		if(other.tag == "Player"){
			
			handSwipe.SetActive(true);
			
			
			
			// Checkpoints tagged 1 or 2 stop walking and set a slow wall slide of -75 until a
			// touch or Escape resumes walking.
			if(this.gameObject.tag == "1" || this.gameObject.tag == "2"){
				
				walkTut.speed = 0;
				paused = true;
				wallSlide.slideVelocity = -75;
			}
			
			
			if(this.gameObject.tag == "3"){
				handSwipe.SetActive(false);
				
			}
			
			if(this.gameObject.tag == "4"){
				// Tag 4 sets a faster wall slide of -200.
				wallSlide.slideVelocity = -200;
				
			}
			
		}
		
	}
}
