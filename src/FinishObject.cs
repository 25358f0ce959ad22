/*
 * A level object of Finish type; any collider entering its trigger finishes the running level.
 */
using UnityEngine;

public class FinishObject : LevelObject
{
    public override ELevelObjectType Type
    {
        get { return ELevelObjectType.Finish; }
    }

    private void OnTriggerEnter(Collider other)
    {
        GameInitializer.Instance.Finish();
    }
}
