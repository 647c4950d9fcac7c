using UnityEngine;

public class Jump : AbstractBehaviour {
	public float jumpSpeed = 200f;

	/// <summary>
	/// A tap jumps while standing; on a wall in the air it jumps off the wall, turning round.
	/// </summary>
	void Update(){
		if(Input.touchCount > 0 || Input.GetKey(KeyCode.Space)){
			if(collisionState.standing){
				OnJump();
			}
			else if(collisionState.onWall){
				inputState.direction = inputState.direction == Directions.Right ? Directions.Left : Directions.Right;
				OnJump();
			}
		}
	}

	void OnJump(){
		body2d.velocity = new Vector2(body2d.velocity.x, jumpSpeed);
	}
}
