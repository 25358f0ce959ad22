using UnityEngine;

/// <summary>
/// Starts levels and keeps the current run's stats; lives across scenes.
/// </summary>
public class GamePlayController : MonoBehaviour
{
    public static GamePlayController Instance { get; private set; }

    public StatsModel CurrentStats { get; private set; }

    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void Play(Level level)
    {
        LevelListManager.Instance.CurrentLevel = level;
        CurrentStats = new StatsModel { LevelName = level.LevelName };
        Application.LoadLevel(level.GetLevelName());
    }
}
