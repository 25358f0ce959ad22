/*
 * Uses the same tween pattern as the gate, but on local rotation. Awake builds one reusable tween
 * toward the current rotation plus offset and pauses it when startState is Close. Change waits
 * delay seconds, then starts the paused tween or reverses a running one. Listeners are notified
 * whenever the tween completes.
 */
using System.Collections;
using UnityEngine;
using Holoville.HOTween;

public class RotorToLevelObject : LevelObject
{
	public enum ERotorState
	{
		Close = 0,
		Open
	}

	public float duration;

	public float delay;

	public Vector3 offset = Vector3.zero;

	public EaseType easing = EaseType.EaseInOutQuad;

	public ERotorState startState;

	private delegate void NameHandler();

	private Holoville.HOTween.Tweener tweener;

	private void Awake()
	{
		// AutoKill is off so the same tweener can be replayed and reversed; OnDestroy kills it
		// explicitly.
		tweener = HOTween.To(CachedTransform, duration, new TweenParms()
			.AutoKill(false)
			.Prop("localRotation", offset, true)
			.Ease(easing)
			.OnComplete(OnCompleted)
		);

		if (tweener == null)
			return;

		if (startState == ERotorState.Close)
		{
			tweener.Pause();
		}
	}

	private void OnCompleted()
	{
		NotifyListners();
	}

	public void Change()
	{
		StartCoroutine(Delay(ChangeHandler));
	}

	void OnDestroy()
	{
		tweener.Kill();
	}

	private IEnumerator Delay(NameHandler handler)
	{
		yield return new WaitForSeconds(delay);
		handler();
	}

	private void ChangeHandler()
	{
		if (tweener == null)
			return;

		if (tweener.isPaused)
		{
			tweener.Play();
		}
		else
		{
			tweener.Reverse(false);
		}
	}

}
