/*
 * Shows time and score labels during a game by following GameInitializer's events. On start it
 * shows the labels and subscribes to the StatsModel's updates. On finish it hides them and
 * unsubscribes.
 */
using UnityEngine;

public class StatsViewController : MonoBehaviour
{
	public GameInitializer gameInitializer;

	public UILabel timeLabel;

	public UILabel scoreLabel;

	private void Start()
	{
		gameInitializer.OnStarted += this.HandleOnStarted;
		gameInitializer.OnFinished += this.HandleOnFinished;

	}

	private void OnDestroy()
	{
		gameInitializer.OnStarted -= this.HandleOnStarted;
		gameInitializer.OnFinished -= this.HandleOnFinished;
	}

	private void HandleOnFinished(StatsModel model)
	{
		ResetViews(false);	
		model.OnUpdate -= this.HandleOnStatsUpdate;
	}

	private void HandleOnStarted(StatsModel model)
	{
		ResetViews(true);
		model.OnUpdate += this.HandleOnStatsUpdate;
    }

	private void ResetViews(bool show)
	{
		timeLabel.gameObject.SetActive(show);
		scoreLabel.gameObject.SetActive(show);
	}

	private void HandleOnStatsUpdate(StatsModel stats)
	{
		// Time is truncated to whole seconds; for example, 125.7 gives 2 minutes and 5 seconds,
		// shown as Time: 2:05.
		int timeTotalSec = (int)stats.Time;
		int minutes = timeTotalSec/60;
		int sec = timeTotalSec % 60;
		timeLabel.text = "Time: " + minutes + ":" + sec.ToString("00");
		scoreLabel.text = "Score: " + stats.Score;
    }
}
