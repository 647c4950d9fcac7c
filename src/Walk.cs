using UnityEngine;

public class Walk : AbstractBehaviour {
	public float speed = 150f;

	// The hero runs by itself in the direction it faces.
	void FixedUpdate(){
		body2d.velocity = new Vector2(speed * (int)inputState.direction, body2d.velocity.y);
	}
}
