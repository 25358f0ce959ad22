using UnityEngine;

/// <summary>
/// Common drag interface for editor tools, plus grid snapping.
/// </summary>
public abstract class ToolBase : CachedMonoBehaviour {
	
    public abstract void OnDragMoved(Vector3 pos);
	
    public abstract void OnDragStarted(Vector3 pos);
	
    public abstract void OnDragFinished(Vector3 pos);

    public virtual void Init() {}

    public virtual void Reset() {}
	
    const float step = 1f;
	
    /// <summary>
    /// Rounds each axis to the nearest multiple of step; with step 1, (2.4, 0.6, -1.5) becomes (2,
    /// 1, -2).
    /// </summary>
    protected Vector3 Normalize(Vector3 v)
    {
        var x = Mathf.RoundToInt(v.x/step);
        var y = Mathf.RoundToInt(v.y/step);
        var z = Mathf.RoundToInt(v.z/step);
		
        return new Vector3(x*step, y*step, z*step);
    }
}
