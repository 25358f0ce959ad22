/*
 * Base for editor tools: clicking a tool makes it Current and calls Init, and each frame only the
 * current tool turns the left mouse button into start, move and finish calls.
 */
using UnityEngine;

public abstract class ToolBase : CachedMonoBehaviour {
	
    public abstract void OnDragMoved(Vector3 pos);
	
    public abstract void OnDragStarted(Vector3 pos);
	
    public abstract void OnDragFinished(Vector3 pos);

    public virtual void Init() {}

    public virtual void Reset() {}

    /// <summary>
    /// The tool that mouse drags go to; a click on a tool's object chooses it.
    /// </summary>
    public static ToolBase Current { get; private set; }

    private void OnClick()
    {
        Current = this;
        Init();
    }

    private void Update()
    {
        if (Current != this)
            return;

        var position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // The press frame also counts as held, so testing the press first makes it a start, not a
        // move.
        if (Input.GetMouseButtonDown(0))
            OnDragStarted(position);
        else if (Input.GetMouseButton(0))
            OnDragMoved(position);
        else if (Input.GetMouseButtonUp(0))
            OnDragFinished(position);
    }
	
    const float step = 1f;
	
    protected Vector3 Normalize(Vector3 v)
    {
        // With step 1, (2.6, -0.4, 0.5) becomes (3, 0, 0), because RoundToInt rounds halves to
        // even.
        var x = Mathf.RoundToInt(v.x/step);
        var y = Mathf.RoundToInt(v.y/step);
        var z = Mathf.RoundToInt(v.z/step);
		
        return new Vector3(x*step, y*step, z*step);
    }
}
