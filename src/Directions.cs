/*
 * Facing directions whose values, 1 and -1, multiply horizontal speed.
 */
using UnityEngine;

public enum Directions{
	Right = 1,
	Left = -1	
}
