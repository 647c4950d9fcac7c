using UnityEngine;

public class CollisionState : MonoBehaviour {
	public bool standing;
	public bool onWall;
	public float reach = 20f;
	private InputState inputState;

	void Awake(){
		inputState = GetComponent<InputState>();
	}

	/// <summary>
	/// Short lines down and ahead, in the running direction, tell whether the hero meets the Solid layer.
	/// </summary>
	void FixedUpdate(){
		int solid = 1 << LayerMask.NameToLayer("Solid");
		Vector2 pos = transform.position;
		standing = Physics2D.Linecast(pos, new Vector2(pos.x, pos.y - reach), solid);
		onWall = Physics2D.Linecast(pos, new Vector2(pos.x + reach * (int)inputState.direction, pos.y), solid);
	}
}
