/*
 * Abstract component for a level goal: it checks the stats and gives the goal text and the result
 * text.
 */
using UnityEngine;

public abstract class Task : MonoBehaviour
{
    public abstract bool Check(StatsModel model);
    public abstract string GetTaskText();
    public abstract string GetFinalText(StatsModel model);
}
