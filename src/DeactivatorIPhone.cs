/*
 * A component whose Awake runs but performs no work at all.
 */
using UnityEngine;

public class DeactivatorIPhone : MonoBehaviour 
{
	void Awake() 
	{
	}
}
