/*
 * Drag callbacks and Init are empty, and both lookup helpers return null, so choosing this tool
 * changes nothing in the level.
 */
using UnityEngine;

public class MultipleSelectTool : ToolBase {

    public override void OnDragMoved(Vector3 position)
    {
        
    }

    public override void OnDragStarted(Vector3 position)
    {
        
    }
	
    public override void OnDragFinished(Vector3 position)
    {
       
    }

    LevelObject ContainsBaseObject(Vector3 positions)
    {
        return null;
    }

    LevelObject Imposition()
    {
        return null;
    }

    public override void Init()
    {
    }
}
