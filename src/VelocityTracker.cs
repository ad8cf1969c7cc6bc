using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The velocity of a drag: the mean of its last few samples, 0 after Reset.
/// </summary>
public class VelocityTracker
{
	private const int SAMPLES = 5;

	private List<Vector2> events = new List<Vector2>();

	public void Reset()
	{
		events.Clear();
	}

	public void AddEvent(float vx, float vy)
	{
		events.Add(new Vector2(vx, vy));
		if (events.Count > SAMPLES)
		{
			events.RemoveAt(0);
		}
	}

	public void AddEventX(float vx)
	{
		AddEvent(vx, 0f);
	}

	public float getVelocityX()
	{
		float sum = 0f;
		foreach (Vector2 v in events) sum += v.x;
		return events.Count == 0 ? 0f : sum / events.Count;
	}

	public float getVelocityY()
	{
		float sum = 0f;
		foreach (Vector2 v in events) sum += v.y;
		return events.Count == 0 ? 0f : sum / events.Count;
	}
}
