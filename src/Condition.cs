/*
 * Two comparison choices, greater-than or less-than, to pick between.
 */
using UnityEngine;

public enum Condition{
	GreaterThan,
	LessThan
}
