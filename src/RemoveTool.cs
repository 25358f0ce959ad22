/*
 * While dragging, removes whatever object sits on each grid cell the cursor passes.
 */
using UnityEngine;

public class RemoveTool : ToolBase
{

	private Vector3 lastPosition = new Vector3(float.NaN, float.NaN, float.NaN);
	
    public override void OnDragMoved(Vector3 position)
    {
        position = Normalize(position);

        // Skips repeat removals on one cell; NaN never compares equal, so the first cell of each
        // drag always goes through.
        if(position == lastPosition)
            return;

        LevelDesigner.Instance.RemoveObject(position);
        lastPosition = position;
    }
	
    public override void OnDragStarted(Vector3 position)
    {
        OnDragMoved(position);
    }
	
    public override void OnDragFinished(Vector3 position)
    {
		
        lastPosition = new Vector3(float.NaN, float.NaN, float.NaN);
    }

    public override void Init()
    {
        lastPosition = new Vector3(float.NaN, float.NaN, float.NaN);
    }
}
