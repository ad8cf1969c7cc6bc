using UnityEngine;


// Simple class for controlling a single UI sprite.
public class ColumnSprite : MonoBehaviour
{
	public MiniGameFour game;
	public int column;

	// A touch/click has started.
	public void OnTouchDown(Vector3 position)
	{
		// Any touch on a column sprite asks the game to drop the human's disc in that column.
		game.HumanMove(column);
	}

	// A touch/click has moved.
	public void OnTouchMove(Vector3 position)
	{
	}

	// A touch/click has finished.
	public void OnTouchUp(Vector3 position)
	{
	}
}
