/*
 * Fills the end-of-level screen each time it is enabled, using GamePlayController's current stats:
 * the level name with a colored WIN or FAIL tag, then the total score, LevelListManager's last
 * results and any bonus counts.
 */
using UnityEngine;
using System.Text;

public class StatsController : MonoBehaviour
{
	public UILabel statsLabel;
	public UILabel resultLabel;
	
	private StatsModel currentStats;

    void OnEnable()
    {
        Show();
    }

	public void Show()
	{
		var stats = GamePlayController.Instance.CurrentStats;

		StringBuilder builder = new StringBuilder();
		builder.Append("Total score: " + stats.AllScore);
		builder.AppendLine();
		builder.AppendLine();

		builder.Append(LevelListManager.Instance.LastResults);

		if (stats.BonusScore > 0)
		{
			builder.AppendLine(string.Format("Coins bonus count: {0}x1000", stats.BonusScore));
		}

		if (stats.BonusSpeed > 0)
		{
			builder.AppendLine(string.Format("Speed bonus count: {0}x1000", stats.BonusSpeed));
		}

		// The old TypewriterEffect is removed and a new one is added after the new text is set, so
		// the typing animation plays again on the new text.
		var effect = statsLabel.GetComponent<TypewriterEffect>();
		if (effect != null)
		{
			Destroy(effect);
		}

		string result = stats.LevelName + " ";
		result += (stats.Win ? "[00FF00]WIN![-]" : "[FF0000]FAIL[-]");
		resultLabel.text = result;
		statsLabel.text = builder.ToString();
		statsLabel.gameObject.AddComponent<TypewriterEffect>();
	}

}
