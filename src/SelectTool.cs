/*
 * Each drag callback is empty and Init keeps the base default.
 */
using UnityEngine;

public class SelectTool : ToolBase {
    public override void OnDragFinished(Vector3 pos)
    {
        
    }

    public override void OnDragStarted(Vector3 pos)
    {
        
    }

    public override void OnDragMoved(Vector3 pos)
    {
        
    }

   
}
