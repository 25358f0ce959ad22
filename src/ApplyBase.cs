/*
 * Abstract contract for a change that can be applied and undone.
 */
using UnityEngine;

public abstract class ApplyBase
{
    public abstract void Apply();
    public abstract void Undo();
}
