using UnityEngine;

/// <summary>
/// Base of the level's objects. NotifyListners sends methodName to each listener object.
/// </summary>
public class LevelObject : CachedMonoBehaviour
{
    public GameObject[] listeners = new GameObject[0];

    public string methodName;

    public virtual ELevelObjectType Type
    {
        get { return ELevelObjectType.Default; }
    }

    protected void NotifyListners()
    {
        foreach (var listener in listeners)
        {
            listener.SendMessage(methodName);
        }
    }
}
