/*
 * Holds an inspector-set positionX; Start performs no work on it.
 */
using UnityEngine;

public class AntiscalePosition : MonoBehaviour 
{
	public float positionX;

	void Start() 
	{	
	}
}
