/*
 * Serializable mapping from a named input axis to a button; value reads the axis on every call and
 * compares it with offvalue.
 */
using UnityEngine;

[System.Serializable]
public class InputAxisState {
	public string axisName;
	public float offvalue;
	public Buttons button;
	public Condition condition;


	public bool value{
		get{
			float axisValue = Input.GetAxis(axisName);
			// For example, offvalue 0 with GreaterThan and an axis reading of 0.3 gives true; any
			// other condition reads as not pressed.
			switch(condition){
			case Condition.GreaterThan: 
				return axisValue > offvalue; 
			case Condition.LessThan: 
				return axisValue < offvalue; 
			default:
				return false;
			}
		}
	}
}
