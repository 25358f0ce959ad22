/*
 * Turns the object around one axis at a speed that ramps up and down, following the
 * RotorLevelObject given to Initialize. Each frame Update eases Progress toward 1, -1 or 0 to
 * match the controller's state, then rotates the cached transform by speedRotation times Progress.
 */
using UnityEngine;

public class RotateController : CachedMonoBehaviour
{
	private RotorLevelObject parentController;

	private float progress;

	public float Progress
	{
		get
		{
			return progress;
		}
		set
		{
			// Clamped so the turning speed never goes beyond the controller's speedRotation in
			// either direction.
			progress = Mathf.Clamp(value, -1, 1);
		}
	}

	private float CurrentSpeed
	{
		get
		{
			if (parentController != null)
				return parentController.speedRotation * Progress;

			return 0;
		}
	}

	public void Initialize(RotorLevelObject controller)
	{
		this.parentController = controller;
	}

	void Update()
	{
		if (parentController == null)
		{
			enabled = false;
			return;
		}

		switch (parentController.state)
		{
			case ERotorState.Off:
				// Progress goes into a Vector2's x so MoveTowards moves it by at most speedChange
				// * deltaTime; e.g. 0.3 with a step of 0.1 becomes 0.2, and 0.05 lands on exactly
				// 0.
				Vector2 towardZero = new Vector2(progress, 0);
				towardZero = Vector2.MoveTowards(
					towardZero,
					Vector2.zero,
					parentController.speedChange * Time.deltaTime);
				Progress = towardZero.x;

				// MoveTowards stops exactly on its target, so this test does hit zero, and the
				// component then stops updating until it is enabled again.
				if (Progress == 0)
				{
					enabled = false;
				}

				break;
			case ERotorState.RotateRight:
				Vector2 value = new Vector2(progress, 0);
				value = Vector2.MoveTowards(
					value,
					Vector2.right,
					parentController.speedChange * Time.deltaTime);
				Progress = value.x;

				break;
			case ERotorState.RotateLeft:
				Vector2 endPos = -1 * Vector2.right; //до какого значения приближаемся
				Vector2 newPosition = new Vector2(progress, 0);
				newPosition = Vector2.MoveTowards(
					newPosition,
					endPos,
					parentController.speedChange * Time.deltaTime);
				Progress = newPosition.x;

				break;
		}

		switch (parentController.axisRotate)
		{
			case EAxisRotate.x:
				// Rotate takes degrees, so speedRotation is degrees per second at full Progress.
				CachedTransform.Rotate(CurrentSpeed * Time.deltaTime, 0, 0);
				break;
			case EAxisRotate.y:
				CachedTransform.Rotate(0, CurrentSpeed * Time.deltaTime, 0);
				break;
			case EAxisRotate.z:
				CachedTransform.Rotate(0, 0, CurrentSpeed * Time.deltaTime);
				break;
		}
	}
}
