/*
 * A level task passed when time does not exceed maxTime; the final text shows both values with two
 * decimals in green or red, for example Time: 42.50/60.00.
 */
using UnityEngine;

public class TaskTime : Task
{
	[SerializeField]
	private float maxTime;

	public override bool Check (StatsModel model)
	{
		return model.Time <= maxTime;
	}

	public override string GetTaskText ()
	{
		return string.Format ("Max Time: {0}", maxTime.ToString ());
	}

	public override string GetFinalText (StatsModel model)
	{
		bool passed = Check (model);
		string text = (passed ? "[00FF00]" : "[FF0000]");

		text += "Time: ";
		text += model.Time.ToString ("F2") + "/";
		text += maxTime.ToString ("F2") + "[-]";
		return text;
	}
}
