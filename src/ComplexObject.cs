using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A level object that covers more than one grid cell.
/// </summary>
public class ComplexObject : LevelObject
{
    /// <summary>
    /// Offsets from Position of the other cells it covers.
    /// </summary>
    public Vector3[] cells = new Vector3[0];

    public IEnumerable<Vector3> PositionMap
    {
        get
        {
            foreach (var cell in cells)
            {
                yield return Position + cell;
            }
        }
    }
}
