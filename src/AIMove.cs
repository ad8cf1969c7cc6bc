/*
 * Holds a column and row pair; GameBoard.getLegalMoves builds one per open column, using the
 * lowest empty row index.
 */
using UnityEngine;


public class AIMove : MonoBehaviour
{
	
	private int xPosition, yPosition;
	
	public AIMove ()
	{
		xPosition = 0;
		yPosition = 0;
	}
	
	public AIMove (int x, int y)
	{
		xPosition = x;
		yPosition = y;
	}
	
	public void setX (int x)
	{
		xPosition = x;
	}
	
	public void setY (int y)
	{
		yPosition = y;
	}
	
	public int getX ()
	{
		return xPosition;
	}
	
	public int getY ()
	{
		return yPosition;
	}
	
}
