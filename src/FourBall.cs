/*
 * Holds a ball's color and grid indices i and j, set together by Set.
 */
using UnityEngine;

public class FourBall : MonoBehaviour
{
	public int color;
	public int i, j;
	
	public void Set(int color, int i, int j)
	{
		this.color = color;
		this.i = i;
		this.j = j;
	}
}
