/*
 * Places the level's Start marker if the grid has none, otherwise its Finish marker if that is
 * missing; once both exist, drags do nothing.
 */
using UnityEngine;

public class StartFinishTool : ToolBase {

    public GameObject prefabStart;
    public GameObject prefabFinish;

    private Vector3 lastPosition = new Vector3(float.NaN, float.NaN, float.NaN);

    public override void OnDragMoved(Vector3 position)
    {
        // The check runs on every move, so after Start lands, moving to a new cell in the same
        // drag places Finish there.
        if(LevelDesigner.Instance.FindObjectByType(ELevelObjectType.Start) == null)
        {
            position = Normalize(position);

            if(position == lastPosition)
                return;

            // The prefab is copied as a GameObject, and its StartObject component is what gets
            // registered.
            var spawnStart = ((GameObject)Instantiate(prefabStart, position, Quaternion.identity)).GetComponent<StartObject>();

			LevelDesigner.Instance.AddObject(spawnStart);
            // Recording the cell stops Finish from landing on the Start cell while the cursor
            // stays still.
            lastPosition = position;
        }
        else 
            if(LevelDesigner.Instance.FindObjectByType(ELevelObjectType.Finish) == null)
            {
                position = Normalize(position);
                if(position == lastPosition)
                    return;

                var spawnFinish = ((GameObject)Instantiate(prefabFinish, position, Quaternion.identity)).GetComponent<FinishObject>();

				LevelDesigner.Instance.AddObject(spawnFinish);
                lastPosition = position;
            }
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
}
