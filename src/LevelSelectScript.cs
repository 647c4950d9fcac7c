/*
 * Drives the world and level select screen. Start loads the unlock flags into AllWorlds. A world
 * button opens that world's level panel, hides every world button and removes the LockedLevel
 * overlays of levels whose "levelW:L" key is 1. Escape returns from the level panel to the world
 * buttons, or to MainMenu when no panel is open. Save and Load use string keys of the form
 * WORLDiLEVELkunlocked, while the overlays use the integer keys that LockLevel seeds with 0.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectScript : MonoBehaviour
{
    /// <summary>
    /// Save and Load index worlds 0..2 and Levels 0..14, so every World needs at least NumLevels
    /// levels.
    /// </summary>
    public const int NumWorlds = 3;
    public const int NumLevels = 15;
	private int worldIndex;
	private int levelIndex;
    public List<World> AllWorlds;

    private Level currLevel = null;
    private World currWorld = null;

    /// <summary>
    /// The getter logs and returns null when unset, and the setter accepts null.
    /// </summary>
    public World CurrWorld
    {
        get
        {
            if (currWorld != null)
            {
                return currWorld;
            }
            Debug.Log("Can't retrieve currWorld");
            return null;
        }
        set
        {
            currWorld = value;
            Debug.Log("Current World Set");
        }
    }
	/// <summary>
	/// Update indexes levelsParent with worldButtons' indices, so levelsParent needs at least as
	/// many entries.
	/// </summary>
	public Button[] worldButtons;

	public GameObject[] levelsParent;
	public Transform firstWorld;
	public Transform secondWorld;
	public Transform thirdWorld;
    public Level CurrLevel
    {
        get
        {
            if (currLevel != null)
            {
                return currLevel;
            }
            Debug.Log("Cannot retrieve currLevel, value is null");
            return null;

        }
        set
        {
            this.currLevel = value;
            Debug.Log("Current level set.");

        }
    }

	bool levelsShowing;
	// Use this for initialization
	void Start ( )
    {
	   // On a fresh install Load first writes the defaults, then returns them.
	   this.AllWorlds = Load();

		for(int i = 1; i <= LockLevel.worlds;i++){
			worldIndex = i;
			CheckLockedLevels ();
		}

	}

	/// <summary>
	/// button is a zero-based world index; only 0, 1 and 2 open a panel, but any value hides the
	/// world buttons.
	/// </summary>
	public void buttonSelected(int button)
	{
		if(button == 0)
		{
			levelsParent[0].gameObject.SetActive (true);
			CheckLockedLevels (button);
		}
		if(button == 1)
		{
			levelsParent[1].gameObject.SetActive (true);
			CheckLockedLevels (button);
		}
		if(button == 2)
		{
			levelsParent[2].gameObject.SetActive (true);
			CheckLockedLevels (button);
		}
		for(int i = 0; i < worldButtons.Length; i++)
		{
			// Set inside the loop, so with no world buttons levelsShowing stays false and Escape
			// goes straight to MainMenu.
			levelsShowing = true;
			worldButtons[i].gameObject.SetActive (false);
		}
	}
    /// <summary>
    /// Saves the progress for the levels.
    /// </summary>
    /// <param name="worlds">Worlds.</param>
    public static void Save(List<World> worlds)
    {
        // worlds needs at least NumWorlds entries, each with NumLevels levels; flags are stored as the
        // strings "true" and "false".
        for (int i = 0; i < NumWorlds; i++)
        {
            // For i=1 and k=14 the key becomes WORLD1LEVEL14unlocked.
            string currWorld = "WORLD" + i.ToString();

            for (int k = 0; k < NumLevels; k++)
            {
                string currLevel = "LEVEL" + k.ToString();
                PlayerPrefs.SetString(currWorld + currLevel + "unlocked", worlds[i].Levels[k].Unlocked ? "true" : "false");
            }
        }

        PlayerPrefs.Save(); // Make sure to call this so it writes the file to disk (this is not done automatically)
    }

    /// <summary>
    /// Loads all World progress data.
    /// </summary>
    /// <returns>All Worlds level progress</returns>
    public static List<World> Load()
    {
        // New World objects supply the defaults, which are saved unchanged when no progress exists
        // yet.
        List<World> worlds = new List<World>();

        // Initialize all worlds
        for (int i = 0; i < NumWorlds; i++)
        {
            worlds.Add(new World());
        }

        // load saved progress if there is any, otherwise save the defaults.
        if (PlayerPrefs.HasKey("WORLD0LEVEL0unlocked"))
        {
            // Only the WORLD0LEVEL0unlocked key is tested; a later missing key reads as an empty
            // string and therefore as locked.
            for (int i = 0; i < NumWorlds; i++)
            {
                string currWorld = "WORLD" + i.ToString();

                for (int k = 0; k < NumLevels; k++)
                {
                    string currLevel = "LEVEL" + k.ToString();
                    worlds[i].Levels[k].Unlocked = PlayerPrefs.GetString(currWorld + currLevel + "unlocked") == "true" ? true : false;
                }
            }
        }
        else
        {
            Save(worlds);
        }
        return worlds;
       
    }
    /// <summary>
    /// Selectlevel the specified worldLevel.
    /// </summary>
    /// <param name="worldLevel">World level.</param>

	public void Selectlevel(string worldLevel)
	{
        // For example, "12" loads the scene named "Level12", which must be in the build's scene
        // list.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level" + worldLevel);

	}

	public void Update(){
		// On Android the back button also reports KeyCode.Escape.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(levelsShowing)
			{
				for(int i = 0; i < worldButtons.Length; i++)
				{
					worldButtons[i].gameObject.SetActive (true);
					levelsParent[i].gameObject.SetActive (false);
				}
				levelsShowing = false;
			}
			else
			{
				UnityEngine.SceneManagement.SceneManager.LoadScene ("MainMenu");
			}
		}
	}

    void CheckLockedLevels()
    {
    }
    /// <summary>
    /// Reads the keys of the pressed world, button + 1; e.g. button 0, i=1 reads "level1:2" and
    /// hides child "LockedLevel2".
    /// </summary>
    void CheckLockedLevels(int button)
    {
        // i starts at 1, so level numbers 2 through LockLevel.levels are checked; with levels = 45
        // that is levelW:2 to levelW:45.
        for (int i = 1; i < LockLevel.levels; i++)
        {
            levelIndex = i + 1;
            {
                // GetInt returns 0 for a missing key, so a level without a key stays locked.
                if (PlayerPrefs.GetInt("level" + (button + 1) + ":" + levelIndex) == 1)
                {
                    if (button == 0)
                    {
                        // FindChild looks at this world's children by name, and a missing overlay
                        // is skipped.
                        if (firstWorld.FindChild("LockedLevel" + (i + 1)) != null)
                        {
                            firstWorld.FindChild("LockedLevel" + (i + 1)).gameObject.SetActive(false);
                        }
                    }
                    else if (button == 1)
                    {
                        if (secondWorld.FindChild("LockedLevel" + (i + 1)) != null)
                        {
                            secondWorld.FindChild("LockedLevel" + (i + 1)).gameObject.SetActive(false);
                        }
                    }
                    else if (button == 2)
                    {
                        if (thirdWorld.FindChild("LockedLevel" + (i + 1)) != null)
                        {
                            thirdWorld.FindChild("LockedLevel" + (i + 1)).gameObject.SetActive(false);
                        }
                    }


                }
            }
        }
    }
}
