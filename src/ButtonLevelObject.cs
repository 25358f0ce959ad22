/*
 * A one-shot button: the first collision or Press call slides it by offset relative to its
 * position, then notifies listeners after delaySend seconds.
 */
using System.Collections;
using UnityEngine;
using Holoville.HOTween;

public class ButtonLevelObject : LevelObject
{
	public float delaySend;

	public Vector3 offset;

	private bool isPress;

    public float speedPress = 1f;

    public EaseType easing = EaseType.EaseInOutQuad;

	public void Press()
	{
		// Latches so that repeated collisions never restart the tween or notify a second time.
		if (isPress)
			return;

		isPress = true;

		CreateTweener();

		StartCoroutine(SendAfterTime());
	}

	private void CreateTweener()
	{
		HOTween.To(CachedTransform, speedPress, new TweenParms()
			.AutoKill(true)
			.Prop("localPosition", offset, true)
			.Ease(easing));
	}

	private void OnCollisionEnter()
	{
		Press();
	}

	private IEnumerator SendAfterTime()
	{
		yield return new WaitForSeconds(delaySend);

		NotifyListners();
	}
}
