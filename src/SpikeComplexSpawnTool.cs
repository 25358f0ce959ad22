/*
 * Every override here is empty, so picking this tool leaves the level as it is.
 */
using UnityEngine;

public class SpikeComplexSpawnTool : ToolBase {

    public override void OnDragMoved(Vector3 position)
    {
    }

    public override void OnDragStarted(Vector3 position)
    {
    }

    public override void OnDragFinished(Vector3 position)
    {

    }

    public override void Init()
    {
    }

    public override void Reset()
    {
    }
}
