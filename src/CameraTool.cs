/*
 * Pans the camera while a drag lasts: each move adds the scaled cursor step to a pending offset,
 * and LateUpdate moves the camera by part of that offset each frame.
 */
using UnityEngine;

public class CameraTool : ToolBase {

    public Transform mainCamera;
    public float     timeSpeed = 100f;
    public float     positionDeltaSpeed = 200f;

    private Vector3  lastPosition;

    private Vector3 difference;

    private bool     isDragging;

	
    public override void OnDragMoved(Vector3 position)
    {
        // The NaN marker set on start makes the first move only record a position.
        if(!lastPosition.IsNan())
        {
            var delta = position - lastPosition;
            delta *= positionDeltaSpeed;
            
            difference += delta;
        }

        lastPosition = position;
    }
	
    public override void OnDragStarted(Vector3 pos)
    {
        isDragging = true;
        lastPosition = new Vector3(float.NaN, float.NaN, float.NaN);
    }
	
    public override void OnDragFinished(Vector3 position)
    {
        lastPosition = new Vector3(float.NaN, float.NaN, float.NaN);
        isDragging = false;
        difference = Vector3.zero;
    }

    public override void Init()
    {
        isDragging = false;
        lastPosition = new Vector3(float.NaN, float.NaN, float.NaN);
    }

    private void LateUpdate()
    {
        if(!isDragging)
            return;

        // Lerp clamps its factor to 1, so with timeSpeed 100 and deltaTime 0.02 the factor 2
        // applies the whole offset at once.
        var fraction = Vector3.Lerp(Vector3.zero, difference, timeSpeed * Time.deltaTime);

        mainCamera.localPosition += fraction;
        difference -= fraction;
    }
}
