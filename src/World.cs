/*
 * Holds a world's levels; the constructor fills the list with 15 new Level objects, the fixed
 * TotalLevels.
 */
using UnityEngine;
using System.Collections.Generic;

public class World {
	public int TotalLevels{
		get{return 15;}
	}
	private List<Level> levels;
	public List<Level> Levels {
		get{return levels;}
		set{levels = value;}}
	
	public World(){
		levels = new List<Level>();
		for(int x = 0; x < TotalLevels; x++){
			levels.Add(new Level());
		}
	}
}
