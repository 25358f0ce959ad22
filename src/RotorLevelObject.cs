/*
 * Holds a rotor's direction state (left, right or off) and changes it on level events after delay
 * seconds. The RotateController is initialised with this object on Start. The handlers only update
 * state, and they enable the controller whenever the rotor is set turning.
 */
using System.Collections;
using UnityEngine;

public class RotorLevelObject : LevelObject
{
	public float speedRotation;

    public float speedChange = 0.1f;

    public EAxisRotate axisRotate = EAxisRotate.y;

	public float delay;
	
	public ERotorState state;

    public RotateController controller;

	private delegate void NameHandler();

	void Start()
	{
		controller.Initialize(this);
	}

    public void ChangeRotate()
    {

        StartCoroutine(Delay(ChangeRotateHandler));
    }

	public void RotateLeft()
	{
		StartCoroutine(Delay(RotateLeftOnOffHandler));
	}

	public void RotateRight()
	{
        StartCoroutine(Delay(RotateRightOnOffHandler));
	}

	private IEnumerator Delay(NameHandler handler)
	{
		yield return new WaitForSeconds(delay);
		handler();
	}

    private void ChangeRotateHandler()
    {
        // Flips direction only while turning; an Off rotor is left unchanged.
        switch (state)
        {
            case ERotorState.RotateLeft:
                state = ERotorState.RotateRight;
                controller.enabled = true;
                break;
            case ERotorState.RotateRight:
                state = ERotorState.RotateLeft;
                controller.enabled = true;
                break;
        }
    }

	private void RotateLeftOnOffHandler()
	{
		// Acts as a toggle: a rotor turning either way is switched off, and an Off rotor starts
		// turning left.
		switch (state)
		{
			case ERotorState.RotateLeft:
				state = ERotorState.Off;
				break;
			case ERotorState.Off:
				state = ERotorState.RotateLeft;
				controller.enabled = true;
				break;
			case ERotorState.RotateRight:
				state = ERotorState.Off;
				break;
		}
	}

	private void RotateRightOnOffHandler()
	{
		// Mirror of the left toggle: any rotation stops, and an Off rotor starts turning right.
		switch (state)
		{
			case ERotorState.RotateRight:
				state = ERotorState.Off;
				break;
			case ERotorState.Off:
				state = ERotorState.RotateRight;
				controller.enabled = true;
				break;
			case ERotorState.RotateLeft:
				state = ERotorState.Off;
				break;
		}
	}
}
