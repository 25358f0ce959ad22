/*
 * A level task passed when the score reaches minScore; the final text is tagged green or red, for
 * example Score: 120/100 in green.
 */
using UnityEngine;

public class TaskScore : Task
{
	[SerializeField]
	private int minScore;

	public override bool Check (StatsModel model)
	{
		return model.Score >= minScore;
	}

	public override string GetTaskText ()
	{
		return string.Format ("Min Score: {0}", minScore.ToString ());
	}

	public override string GetFinalText (StatsModel model)
	{
		bool check = Check (model);
		string str = (check ? "[00FF00]" : "[FF0000]");

		str += "Score: ";
		str += model.Score + "/";
		str += minScore + "[-]";
		return str;
	}
}
