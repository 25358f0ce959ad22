/*
 * Holds one run's score, speed, time, collision and bonus counters, and raises OnUpdate with
 * itself when one of them is set so that listeners can refresh. AllScore adds Score, whole
 * MaxSpeed times 100, BonusScore times Constants.Scores.COINS and BonusSpeed times 1000.
 */
using System;

public class StatsModel
{
	public event Action<StatsModel> OnUpdate;

    public void InvokeOnUpdate()
    {
        if (OnUpdate != null)
        {
            OnUpdate(this);
        }
    }

	private const float MAX_DELTA_TIME = 0.5f;

	private int score;

	private float maxSpeed;

	private float time;

	private int collisions;

	private int bonusTime;

	private int bonusScore;

	private int bonusSpeed;

	private float deltaTime;

	public int Score
	{
		get { return score; }
		set
		{
			// Score is kept at zero or above, so a penalty can never push it negative.
			score = UnityEngine.Mathf.Max(0, value);
			InvokeOnUpdate();
		}
	}

	public float MaxSpeed
	{
		get { return maxSpeed; }
		set
		{
			maxSpeed = value;
			InvokeOnUpdate();
		}
	}

	public float Time
	{
		get { return time; }
		set
		{
			// Time changes add up in deltaTime and raise OnUpdate only once the total passes 0.5;
			// e.g. setting 0.2, 0.4 and then 0.6 adds up to 0.6, fires once and resets the total.
			deltaTime += value - time;
			time = value;
			if (deltaTime > MAX_DELTA_TIME)
			{
				InvokeOnUpdate();
				deltaTime = 0;
			}
		}
	}

	public int Collisions
	{
		get { return collisions; }
		set
		{
			collisions = value;
			InvokeOnUpdate();
		}
	}

	public int BonusTime
	{
		get { return bonusTime; }
		set
		{
			bonusTime = value;
			InvokeOnUpdate();
}
	}

	public int BonusScore
	{
		get { return bonusScore; }
		set
		{
			bonusScore = value;
			InvokeOnUpdate();
		}
	}

	public int BonusSpeed
	{
		get { return bonusSpeed; }
		set
		{
			bonusSpeed = value;
			InvokeOnUpdate();
		}
	}

	public int AllScore
	{
		get
		{
			return Score + ((int)MaxSpeed) * 100 + BonusScore * Constants.Scores.COINS + BonusSpeed * 1000;
		}
	}

	/// <summary>
	/// Unlike the counters, LevelName and Win raise no OnUpdate.
	/// </summary>
	public string LevelName { get; set; }

	public bool Win { get; set; }
}
