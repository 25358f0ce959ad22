/*
 * Dragging places a copy of prefab on each grid cell the cursor reaches.
 */
using UnityEngine;

public class SpawnTool : ToolBase {
    public LevelObject prefab;
    private Vector3 lastPosition = new Vector3(float.NaN, float.NaN, float.NaN);
	
    public override void OnDragMoved(Vector3 position)
    {
        position = Normalize(position);
		
        if(position == lastPosition)
            return;

        // Occupied cells are skipped, so dragging back over a cell never stacks a second copy.
        if(!LevelDesigner.Instance.IsPositionFree(position))
            return;

        var spawn = (LevelObject)Instantiate(prefab, position, Quaternion.identity);
        // AddObject records the copy in the grid and parents it under sceneParent, which is what
        // later free checks see.
        LevelDesigner.Instance.AddObject(spawn);
    }
	
    public override void OnDragStarted(Vector3 position)
    {
        OnDragMoved(position);
    }
	
    public override void OnDragFinished(Vector3 position)
    {
    }

    public override void Init()
    {
        lastPosition = new Vector3(float.NaN, float.NaN, float.NaN);
    }

    public override void Reset()
    {
        lastPosition = new Vector3(float.NaN, float.NaN, float.NaN);
    }
}
