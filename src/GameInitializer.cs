using System;
using UnityEngine;

/// <summary>
/// Runs a level: starts it, keeps its clock and finishes it.
/// </summary>
public class GameInitializer : MonoBehaviour
{
    public static GameInitializer Instance { get; private set; }

    public event Action<StatsModel> OnStarted;

    public event Action<StatsModel> OnFinished;

    private bool started;

    private bool finished;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// OnStarted is raised from the first Update, so every subscriber's Start has run by then.
    /// </summary>
    private void Update()
    {
        var stats = GamePlayController.Instance.CurrentStats;

        if (!started)
        {
            started = true;
            if (OnStarted != null)
                OnStarted(stats);
        }
        else if (!finished)
        {
            stats.Time += Time.deltaTime;
        }
    }

    public void Finish()
    {
        if (finished)
            return;

        finished = true;
        LevelListManager.Instance.ValidatePass();

        if (OnFinished != null)
            OnFinished(GamePlayController.Instance.CurrentStats);

        Application.LoadLevel(Constants.Scenes.FINISH_LEVEL);
    }
}
