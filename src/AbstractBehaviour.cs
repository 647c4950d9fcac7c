using UnityEngine;

/// <summary>
/// Base of the hero's behaviours: each takes its input, body and collision state from its own object.
/// </summary>
public abstract class AbstractBehaviour : MonoBehaviour {
	protected InputState inputState;
	protected Rigidbody2D body2d;
	protected CollisionState collisionState;

	protected virtual void Awake(){
		inputState = GetComponent<InputState>();
		body2d = GetComponent<Rigidbody2D>();
		collisionState = GetComponent<CollisionState>();
	}
}
