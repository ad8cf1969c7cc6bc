/*
 * Connects TicTacGame to the board sprites. Start creates the game and begins a round. onMove
 * passes a touched cell to the game with its two indices swapped. The game calls back humanMove
 * and compMove to mark a sprite with 1 or 0, and gameOver to hand its result to CompleteGame. Once
 * the game is finished, the checks on isFinished stop further moves and marks.
 */
using UnityEngine;

/// <summary>
/// Tic-tac-toe view. The three sprite arrays are the board rows, indexed by column.
/// </summary>
public class MiniGameTicTacToe : ControllerMiniGame
{
	public Transform parent;
	
	public TicTacToeSprite[] sprites0;
	public TicTacToeSprite[] sprites1;
	public TicTacToeSprite[] sprites2;
	
	public GameObject animeLine;
	
	private TicTacGame game;
	
	void Start ()
	{
		game = new TicTacGame(this);
		game.newGame();
	}
	
	public void onMove(int i, int j)
	{
		if (isFinished)
			return;
		// The game expects the indices in the opposite order from the one the touch handler
		// supplies.
		game.humanMove(j, i);
	}
	
	public void humanMove(int i, int j)
	{
		if (isFinished)
			return;
		
		// j chooses the sprite array and i the element within it. A j outside 0 to 2 marks
		// nothing.
		if (j == 0)
		{
			sprites0[i].SetValue(1);
		}
		else if (j == 1)
		{
			sprites1[i].SetValue(1);
		}
		else if (j == 2)
		{
			sprites2[i].SetValue(1);
		}
	}
	
	public void compMove(int i, int j)
	{
		if (isFinished)
			return;
		
		if (j == 0)
		{
			sprites0[i].SetValue(0);
		}
		else if (j == 1)
		{
			sprites1[i].SetValue(0);
		}
		else if (j == 2)
		{
			sprites2[i].SetValue(0);
		}
	}
	
	public void gameOver(int result)
	{
		CompleteGame(result);
	}
}
