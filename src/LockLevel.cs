using UnityEngine;

public class LockLevel : MonoBehaviour {
	public static int worlds = 1;
	public static int levels = 45;
	int worldIndex;
	int levelIndex;

	// Use this for initialization
	void Start () {
		LockLevels();
	}
	/// <summary>
	/// Loops to set PlayerPrefs of levels. Starts at level 1 because...
	/// .. naming is 1:1, 1:2,1:3 and not 1:0, 1:1. 1:2 is locked because...
	/// .. We start at level 2.
	/// </summary>
	void LockLevels(){
		for(int i = 0; i < worlds; i++){

			// j starts at 1, so keys run "level1:2" to "level1:45"; level 1 gets no key.
			for(int j = 1; j < levels;j++){
				//save indexes
				worldIndex = i+1;
				levelIndex = j+1;
				//Set level if it hasn't been created yet.
				if(!PlayerPrefs.HasKey("level" + worldIndex + ":" + levelIndex))
					PlayerPrefs.SetInt("level" + worldIndex + ":" + levelIndex, 0);
			}
		}
	}
}
