/*
 * Moves a gate with one reusable tween built in Awake, from the current local position to that
 * position plus offset. The tween is paused at once when the gate starts closed, and left playing
 * when it starts open. Open, Close and Change wait delay seconds before acting. Open plays forward
 * and Close plays backward. Change starts a paused tween or reverses a running one. Listeners are
 * notified each time the tween completes.
 */
using System.Collections;
using UnityEngine;
using Holoville.HOTween;

public class GateLevelObject : LevelObject
{
	public float duration;

	public float delay;

	public Vector3 offset = Vector3.zero;

	public EaseType easing = EaseType.EaseInOutQuad;

	public EGateState startState = EGateState.Close;

	[System.Serializable]
	public enum EGateState
	{
		Open = 0,
		Close
	}

	private delegate void NameHandler();

	private Holoville.HOTween.Tweener tweener;

	private void Awake()
	{
		// AutoKill is off so the tweener survives completion and can be replayed or reversed;
		// OnDestroy kills it explicitly.
		tweener = HOTween.To(CachedTransform, duration, new TweenParms()
			.AutoKill(false)
			.Prop("localPosition", offset, true)
			.Ease(easing)
			.OnComplete(OnCompleted)
		);

		if (tweener == null)
			return;

		if (startState == EGateState.Close)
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

	public void Open()
	{
		StartCoroutine(Delay(OpenHandler));
	}

	public void Close()
	{
		StartCoroutine(Delay(CloseHandler));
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

	private void OpenHandler()
	{
		if (tweener == null)
			return;

		tweener.PlayForward();
	}

	private void CloseHandler()
	{
		if (tweener == null)
			return;

		tweener.PlayBackwards();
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
