using UnityEngine;

public class RND
{
	/// <summary>
	/// min is included and max excluded.
	/// </summary>
	public static int Range(int min, int max)
	{
		return UnityEngine.Random.Range(min, max);
	}
}
