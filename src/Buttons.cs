/*
 * Names the six input buttons: four directions plus A and B.
 */
using UnityEngine;

public enum Buttons{
	Right,
	Left,
	Up,
	Down,
	A,
	B
}
