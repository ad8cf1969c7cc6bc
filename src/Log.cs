/*
 * Routes an error message to the Unity console as an error.
 */
using UnityEngine;

public class Log
{
	public static void e(string message)
	{
		Debug.LogError(message);
	}
}
