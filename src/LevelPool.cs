/*
 * Publishes the last-awoken LevelPool as Instance and collects the Task components under it each
 * time TaskList is read.
 */
using UnityEngine;

/// <summary>
/// Holds the level's tasks.
/// </summary>
public class LevelPool : MonoBehaviour
{
    public static LevelPool Instance { get; private set; }

    public Task[] TaskList
    {
        // A new array on every read, covering this object and its active children only.
        get { return GetComponentsInChildren<Task>(); }
    }

    private void Awake()
    {
        Instance = this;
    }
}
