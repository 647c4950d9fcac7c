using UnityEngine;

public class WallSlide : AbstractBehaviour {
	public float slideVelocity = -200f;

	// On a wall and not standing, the hero slides down at slideVelocity.
	void FixedUpdate(){
		if(collisionState.onWall && !collisionState.standing){
			body2d.velocity = new Vector2(body2d.velocity.x, slideVelocity);
		}
	}
}
