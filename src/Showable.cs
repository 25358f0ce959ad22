/*
 * Pushes its object onto the WindowManager stack when enabled and pops it when disabled, skipping
 * a push if it is already on top and popping only when it is on top.
 */
using UnityEngine;

public class Showable : MonoBehaviour
{
	public bool addToStackOnEnable = true;

	public void OnEnable()
	{
		if (WindowManager.Peek == gameObject)
			return;

		WindowManager.Push(gameObject, addToStackOnEnable);
	}

	public void OnDisable()
	{
		if (WindowManager.Peek != gameObject)
			return;

		WindowManager.Pop();
	}



}
