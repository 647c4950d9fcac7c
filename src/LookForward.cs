/*
 * Turns an object around horizontally: each frame a linecast against the Solid layer runs, and the
 * object flips when the hit result equals needsCollision.
 */
using UnityEngine;

public class LookForward : MonoBehaviour {

	public Transform sightStart;
	public Transform sightEnd;
	private bool collision;
	public bool needsCollision = true;

	void Update () {

		collision = Physics2D.Linecast (sightStart.position, sightEnd.position,1 << LayerMask.NameToLayer ("Solid"));
		if(collision == needsCollision){
			// Sets x to -1 or 1 and forces y and z to 1, so any other scale is replaced.
			transform.localScale = new Vector3 (transform.localScale.x == 1 ? -1 : 1, 1, 1);
		}
	}
}
