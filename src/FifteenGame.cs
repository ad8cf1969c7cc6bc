/*
 * Empty MonoBehaviour whose only member is a constructor with no statements.
 */
using UnityEngine;

public class FifteenGame : MonoBehaviour
{
	public FifteenGame()
	{
		
	}
}
