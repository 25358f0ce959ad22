/*
 * Singleton that indexes the configured levels and saves opened and bought progress in
 * PlayerPrefs. ValidatePass runs every task of the current level against the gameplay stats,
 * builds a result text, sets the win flag and, on a win, opens the next level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LevelListManager : MonoBehaviour
{
    public List<Level> levelList;

    private string saveDirPath;
    private int openedLevel = 1;
    private int boughtLevel = 1;
    private string lastReviewText = string.Empty;

    public string LastResults
    {
        get { return lastReviewText; }
    }

    public int OpenedLevel
    {
        get { return openedLevel; }
        set
        {
            // Progress only moves one step at a time: with openedLevel 3, setting 4 stores and
            // saves it, while 3, 5 or 6 are ignored.
            if (value != openedLevel + 1)
            {
                return;
            }
            openedLevel = value;
            PlayerPrefs.SetInt(Constants.AppConstants.OPENED_LEVEL, value);
        }
    }

    public int BoughtLevel
    {
        get { return boughtLevel; }
        private set
        {
            if (value != boughtLevel + 1)
            {
                return;
            }
            boughtLevel = value;
            PlayerPrefs.SetInt(Constants.AppConstants.BOUGHT_LEVEL, value);
        }
    }

    public void BuyLevel(Level level)
    {
        // Only takes effect when level.Index is exactly BoughtLevel + 1.
        BoughtLevel = level.Index;
    }

    public List<Level> Levels
    {
        get { return levelList; }

    }

    public static LevelListManager Instance { get; private set; }

    private void Awake()
    {
        // A second instance destroys its own object, so the first one stays as Instance.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;

      
        openedLevel = PlayerPrefs.GetInt(Constants.AppConstants.OPENED_LEVEL, 1);
		boughtLevel = PlayerPrefs.GetInt(Constants.AppConstants.BOUGHT_LEVEL, 1);

		// Indices are 1-based, so Index is the list position plus one.
		for (var i = 0; i < levelList.Count; i++)
        {
            levelList[i].Index = i + 1;
        }
    }

    public void ValidatePass()
    {
        var stats = GamePlayController.Instance.CurrentStats;

        lastReviewText = string.Empty;

        var taskList = LevelPool.Instance.TaskList;

        var positivPass = 0;

        foreach (var task in taskList)
        {
            if (task.Check(stats))
            {
                positivPass++;
            }

            // Collects each task's final text on its own line, whether or not the task passed.
            lastReviewText += task.GetFinalText(stats) + '\n';
        }

        // A win needs every task to pass; an empty task list counts as a win, since 0 equals 0.
        stats.Win = positivPass == taskList.Length;

        FlurryManager.PassLevel(CurrentLevel.LevelName, stats.Win);

        if (stats.Win)
        {
            PassLevel(CurrentLevel);
        }
    }

    private void PassLevel(Level level)
    {
        // Opens a new level only when the passed level is the highest one opened so far; replaying
        // earlier levels leaves progress unchanged.
        OpenedLevel = level.Index + 1;
    }

    public Level GetLevel(string levelName)
    {
        return levelList.FirstOrDefault(item => item.LevelName == levelName);
    }

    public int GetLevelIndex(Level level)
    {
        for (var i = 0; i < levelList.Count; i++)
        {
            // Compares by reference and returns the 0-based position, or -1 if the level is not in
            // the list.
            if (levelList[i] == level)
            {
                return i;
            }
        }

        return -1;
    }

    public bool HasNextLevel()
    {
        return CurrentLevel != null && CurrentLevel.Index < levelList.Count;
    }

    public Level NextLevel
    {
        // Because Index is 1-based, levelList[Index] is the following entry: Index 2 gives
        // levelList[2], the third level.
        get { return HasNextLevel() ? levelList[CurrentLevel.Index] : null; }
    }

    public Level CurrentLevel { get; set; }
}
