/*
 * Caches the player's input, walk, animator and collision components in Awake, and in Start
 * restores normal time if timeScale was left at 0.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour {

	private InputState inputState;
	private Walk walkBehaviour;
	private Animator animator;
	private CollisionState collisionState;

	void Awake ( )
	{
		inputState = GetComponent<InputState> ( );
		walkBehaviour = GetComponent<Walk> ( );
		animator = GetComponent<Animator> ( );
		collisionState = GetComponent<CollisionState> ( );
	}

	void Start()
	{
		if(Time.timeScale == 0)
		{
			Time.timeScale = 1;
		}
	}
}
