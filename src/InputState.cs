using UnityEngine;

public class InputState : MonoBehaviour {
	/// <summary>
	/// Heroes start facing right, and the tests expect a respawn to restore it.
	/// </summary>
	public Directions direction = Directions.Right;
}
