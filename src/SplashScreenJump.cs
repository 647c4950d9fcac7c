/*
 * Makes the splash-screen body jump: each frame, a touch or a held Space while CollisionState
 * reports standing sets vertical velocity to 200 and keeps horizontal velocity.
 */
using UnityEngine;

public class SplashScreenJump : MonoBehaviour {
	private Rigidbody2D body2d;
	private CollisionState collisionState;
	private float jumpSpeed = 200;
	// Use this for initialization
	void Start () {
		body2d = GetComponent<Rigidbody2D>();
		collisionState = GetComponent<CollisionState>();
	}
	
	// Update is called once per frame
	void Update () {
		if((Input.touchCount > 0 && collisionState.standing) || (Input.GetKey (KeyCode.Space) && collisionState.standing)){
			OnJump ();
			
		}
	}
	
	void OnJump(){
		body2d.velocity = new Vector2(body2d.velocity.x, jumpSpeed);
		
	}
}
