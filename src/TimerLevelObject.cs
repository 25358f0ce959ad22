/*
 * Calls NotifyListners after interval seconds through a coroutine started by name, and repeats
 * while the state is On in Loop mode. Run stops any Tick already running before it starts a new
 * one, so calling it from both Start and OnEnable never runs two countdowns.
 */
using System.Collections;
using UnityEngine;

public class TimerLevelObject : LevelObject
{
	public enum ETimerState
	{
		On = 0,
		Off,
	} 

	public enum ETimerLevelObjectMode
	{
		Once = 1,
		Loop,
	}

	public float interval;

	public ETimerState state;

	public ETimerLevelObjectMode mode = ETimerLevelObjectMode.Once;

	private IEnumerator Tick()
	{
		yield return new WaitForSeconds(interval);

		NotifyListners();

		StopCoroutine("Tick");

		// The state is checked after the wait, so a tick already counting down still notifies even
		// if the state turns Off, and only the next loop is skipped.
		if (state == ETimerState.On && mode == ETimerLevelObjectMode.Loop)
		{
			StartCoroutine("Tick");
		}

	}

	public void Run()
	{
		StopCoroutine("Tick");
		StartCoroutine("Tick");
	}

	void Start()
	{
		if (state == ETimerState.On)
		{
			Run();
		}
	}

	void OnEnable()
	{
		if(state == ETimerState.On)
		{
			Run();
		}
	}

	private void Change()
	{
		if (state == ETimerState.On)
		{
			state = ETimerState.Off;
			StopCoroutine("Tick");
		}
		else if(state == ETimerState.Off)
		{
			state = ETimerState.On;
			StartCoroutine("Tick");
		}
	}
}
