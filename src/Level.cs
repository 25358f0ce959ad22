/*
 * Serializable level entry whose bought and opened state is derived by comparing its 1-based index
 * with the manager's saved progress.
 */
using System;
using UnityEngine;

[Serializable]
public class Level
{
    [SerializeField]
    private string levelName;

	public int cost;

    public string LevelName
    {
        get { return levelName; }
    }

    public int Index { get; set; }

    public bool Bought
    {
        // With BoughtLevel 3, levels with Index 1 to 3 count as bought.
        get { return Index <= LevelListManager.Instance.BoughtLevel; }
    }
    public bool Opened
    {
        get { return Index <= LevelListManager.Instance.OpenedLevel; }
    }

    public string GetLevelName()
    {
        // Two stored names map to other names, so Level_007 returns Level_008; any other name is
        // returned unchanged.
        if (LevelName == "Level_007")
        {
           return "Level_008";
           
        }
        if (LevelName == "Level_008")
        {
            return "Level_010";

        }
        return LevelName;
    }
}
