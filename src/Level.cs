using UnityEngine;

public class Level {
	/// <summary>
	/// Every level starts locked; only setting Unlocked opens it.
	/// </summary>
	private bool unlocked = false;
	public bool Unlocked {
		get{return unlocked;}
		set{unlocked = value;}}
}
