using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rows count up from row 0 at the bottom, which is filled first; cells hold 0 for empty and 1 or 2
/// for a player.
/// </summary>
public class GameBoard
{
	public const int BoardWidth = 7;
	public const int BoardHeight = 6;
	
	private List<List<int>> board;
	
	public GameBoard()
	{   //puts 0 in all the cells to say that is is empty.
		board = new List<List<int>>();
		for (int i = 0; i < BoardHeight; i++) {
			List<int> row = new List<int>();
			for (int j = 0; j < GameBoard.BoardWidth; j++) {
				row.Add(0);
			}
			board.Add(row);
		}
	}
	
	public void reset()
	{
		for (int i = 0; i < BoardHeight; i++) {
			for (int j = 0; j < BoardWidth; j++) {
				board [i] [j] = 0;
			}
		}
	}
	
	public List<List<int>> getBoard()
	{
		return this.board;
	}
	
	
	/// <summary>
	/// Gives one move per non-full column, at the lowest empty row.
	/// </summary>
	public List<AIMove> getLegalMoves()
	{
		List<AIMove> legalMoves = new List<AIMove>();
		
		for (int i = 0; i < BoardWidth; i++) {
			for (int j = 0; j < BoardHeight; j++) {
				if (this.board [j] [i] == 0) {
					legalMoves.Add(new AIMove(i, j));
					break;
				}
			}
		}
		return legalMoves;
	}
	
	public bool isLegalMove(int column)
	{   //checks the whole column to see if there is an open space to play a disk.
		for (int i = 0; i < BoardHeight; i++) {
			if (board [i] [column] == 0) {
				return true;
			}
		}
		return false;
	}

	public bool playMove(int column, int clearRow, int player)
	{
		if (column < 0 || column >= BoardWidth) {
			return false;
		}
		// Only players 1 and 2 pass this check, so the branch that clears a cell when player is 0
		// is never reached.
		if (player != 1 && player != 2) {
			return false;
		}
		if (player != 0) {
			int row = -1;
			for (int i = 0; i < BoardHeight; i++) {
				if (board [i] [column] == 0) {
					row = i;
					break;
				}
			}
			if (row == -1) {
				return false;
			}
			board [row] [column] = player;
		} else {
			board [clearRow] [column] = player;
		}
		return true;   //legal move is made
	}
	
	public int gameOver()
	{
		int result = -1;  //when game is on going. 
		
		// Check for a winner.
		result = checkForWin ();
		
		if (result != -1) {
			return result;  //Player 1 or Player 2 is returned.
		}
		
		// Check for a tie game
		for (int c = 0; c < BoardWidth; c++) {
			// Row 5 is the top, so a full top row means every column is full.
			if (board [5] [c] == 0) {
				// at least one empty slot, game not over
				return -1;
			}
		}
		return 0;  //when draw is the result. 
	}
	
	private int checkForWin()
	{
		int check = -1;
		for (int x = 0; x < BoardWidth; x++) {
			for (int y = 0; y < BoardHeight; y++) {
				// Check for 4 left to right
				if (x < 4) {
					check = this.checkLine (x, y, 1, 0);
					if (check != -1) {
						return check;
					}
				}
				// Check for 4 bottom to top
				if (y < 3) {
					check = this.checkLine (x, y, 0, 1);
					if (check != -1) {
						return check;
					}
				}
				// Check for 4 bottom left to top right
				if (x < 4 && y < 3) {
					check = this.checkLine (x, y, 1, 1);
					if (check != -1) {
						return check;
					}
				}
				// Check for 4 top left to bottom right
				if (x < 4 && y >= 3) {
					check = this.checkLine (x, y, 1, -1);
					if (check != -1) {
						return check;
					}
				}
			}
		} // end of checking boardPos
		return -1;
	}
	
	private int checkLine(int fromX, int fromY, int incX, int incY)
	{
		int check = -1;
		int p1Count = 0, p2Count = 0;
		for (int k = 0; k < 4; k++) { // checks 4 spots from the start along the given direction.
			check = board [fromY + (k * incY)] [fromX + (k * incX)];
			// Any empty cell ends the check at once; a run counts only when all four cells hold
			// the same player.
			if (check == 0) {
				return -1;
			} else if (check == 1) {
				p1Count++;
			} else if (check == 2) {
				p2Count++;
			}
		}
		if (p1Count == 4) {
			return 1;
		}// if all 4 are disk one then player 1 won
		if (p2Count == 4) {
			return 2;
		}
		return -1;
	}
}
