using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The designer's grid: which level object stands in each cell.
/// </summary>
public class LevelMapData
{
    private readonly Dictionary<Vector3, LevelObject> map = new Dictionary<Vector3, LevelObject>();

    /// <summary>
    /// A ComplexObject also takes every cell of its PositionMap.
    /// </summary>
    public void Add(LevelObject levelObject)
    {
        map[levelObject.Position] = levelObject;

        var complexObject = levelObject as ComplexObject;
        if (complexObject == null)
            return;

        foreach (var position in complexObject.PositionMap)
        {
            map[position] = complexObject;
        }
    }

    public void Add(ComplexObject levelObject)
    {
        Add((LevelObject)levelObject);
    }

    public LevelObject Get(Vector3 position)
    {
        LevelObject levelObject;
        return map.TryGetValue(position, out levelObject) ? levelObject : null;
    }

    /// <summary>
    /// Takes the object in that cell off the grid, from all its cells, and destroys it.
    /// </summary>
    public void Remove(Vector3 position)
    {
        var levelObject = Get(position);
        if (levelObject == null)
            return;

        foreach (var cell in map.Where(pair => pair.Value == levelObject).Select(pair => pair.Key).ToList())
        {
            map.Remove(cell);
        }
        Object.Destroy(levelObject.gameObject);
    }

    public void Clear()
    {
        foreach (var levelObject in map.Values.Distinct())
        {
            Object.Destroy(levelObject.gameObject);
        }
        map.Clear();
    }

    public LevelObject GetObjectByType(ELevelObjectType type)
    {
        return map.Values.FirstOrDefault(levelObject => levelObject.Type == type);
    }
}
