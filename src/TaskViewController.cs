/*
 * Lists the current level's task descriptions, one per line, in a label. Start fills it and makes
 * the panel fully visible, first destroying any leftover TweenAlpha so it cannot fade the panel.
 * Hide fades the panel out over hideDuration.
 */
using UnityEngine;
using System.Text;

public class TaskViewController : MonoBehaviour
{
	public UILabel questList;

	public UIPanel panel;

	public float hideDuration = 0.3f;

	private void UpdateLevelTask ()
	{
		StringBuilder builder = new StringBuilder ();
		var tasks = LevelPool.Instance.TaskList;
		foreach (Task task in tasks)
		{
			builder.AppendLine (task.GetTaskText ());
		}
		questList.text = builder.ToString ();
	}

	public void Start ()
	{
		UpdateLevelTask ();

		var tween = panel.GetComponent<TweenAlpha> ();
		if (tween)
		{
			NGUITools.Destroy (tween);
		}
		panel.alpha = 1;
	}

	public void Hide ()
	{
		TweenAlpha.Begin (panel.gameObject, hideDuration, 0);
	}



}
