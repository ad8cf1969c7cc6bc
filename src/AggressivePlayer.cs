/*
 * Chooses a column for the side to move by scoring the cell where the next disc would land in each
 * column that is not full. A column's score adds points for lines of the mover's own discs and of
 * the opponent's discs that touch that cell, and three in a line weighs most. The column with the
 * highest score is returned, and a random column is drawn when every score is zero.
 */
using System;
using UnityEngine;

public class AggressivePlayer : Player
{
	public AggressivePlayer()
	{
	}

	public override void setMove(int col)
	{
	}
	
	public override int getType()
	{
		return 3;
	}
	/// <summary>
	/// Reads the grid, the per-column fill counts and the side to move from b. The pattern levels
	/// below are not exclusive, so one landing cell can collect points from several patterns.
	/// </summary>
	public override int go(SimpleBoard b)
	{
		int[,] state = b.view();

		int[] cols = b.ret_col();
		int me = b.next();
		// Players are numbered 1 and 2, so 3 - me gives the opponent: 1 becomes 2 and 2 becomes 1.
		int other = 3 - me;

		int[] Score_mat = new int[GameBoard.BoardWidth];
		for (int i = 0; i < GameBoard.BoardWidth; i++) {
			Score_mat [i] = 0;
		}
		
		for (int i = 0; i < GameBoard.BoardWidth; i++) {
			// A column whose count equals BoardHeight is full and keeps score 0, so it never beats
			// a column with a positive score.
			if (cols [i] == GameBoard.BoardHeight) {
				Score_mat [i] = 0;
			} else {
				// With cols[i] discs already in the column, the landing cell is row 5 - cols[i],
				// and larger row indices lie below it. An empty column gives row 5, and a column
				// with two discs gives row 3, with its discs in rows 4 and 5.
				int row = 5 - cols [i];
				int col = i;
				// vertical
				if (row <= 2 && state [row + 1, col] == me && state [row + 2, col] == me && state [row + 3, col] == me) {
					// The bound test before each index keeps the three cells inside the grid; for
					// example, row <= 2 keeps row + 3 at most 5. An own three in a line adds 16.
					Score_mat [i] = Score_mat [i] + 4 * 4;
				}
				// horizontal
				if (col >= 3 && state [row, col - 1] == me && state [row, col - 2] == me && state [row, col - 3] == me) {
					// Leftward runs need col >= 3 and rightward runs need col <= 3, so col - 3 and
					// col + 3 stay within 0 to 6.
					Score_mat [i] = Score_mat [i] + 4 * 4;
				}
				if (col <= 3 && state [row, col + 1] == me && state [row, col + 2] == me && state [row, col + 3] == me) {
					Score_mat [i] = Score_mat [i] + 4 * 4;
				}
				// diagonal
				if (col >= 3 && row <= 2 && state [row + 1, col - 1] == me && state [row + 2, col - 2] == me && state [row + 3, col - 3] == me) {
					// Diagonals are tried in all four directions (down-left, down-right, up-left
					// and up-right), each guarded on both row and column.
					Score_mat [i] = Score_mat [i] + 4 * 4;
				}
				if (col <= 3 && row <= 2 && state [row + 1, col + 1] == me && state [row + 2, col + 2] == me && state [row + 3, col + 3] == me) {
					Score_mat [i] = Score_mat [i] + 4 * 4;
				}
				if (col >= 3 && row >= 3 && state [row - 1, col - 1] == me && state [row - 2, col - 2] == me && state [row - 3, col - 3] == me) {
					Score_mat [i] = Score_mat [i] + 4 * 4;
				}
				if (col <= 3 && row >= 3 && state [row - 1, col + 1] == me && state [row - 2, col + 2] == me && state [row - 3, col + 3] == me) {
					Score_mat [i] = Score_mat [i] + 4 * 4;
				}
				// LEVEL 2, TWO IN A ROW
				// vertical
				if (row <= 3 && state [row + 1, col] == me && state [row + 2, col] == me) {
					// An own two in a line adds 4, using the same directions with the bounds
					// relaxed by one cell.
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				// horizontal
				if (col >= 2 && state [row, col - 1] == me && state [row, col - 2] == me) {
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				if (col <= 4 && state [row, col + 1] == me && state [row, col + 2] == me) {
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				// diagnol
				if (col >= 2 && row <= 3 && state [row + 1, col - 1] == me && state [row + 2, col - 2] == me) {
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				if (col <= 4 && row <= 3 && state [row + 1, col + 1] == me && state [row + 2, col + 2] == me) {
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				if (col >= 2 && row >= 2 && state [row - 1, col - 1] == me && state [row - 2, col - 2] == me) {
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				if (col <= 4 && row >= 2 && state [row - 1, col + 1] == me && state [row - 2, col + 2] == me) {
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				// LEVEL 3
				// horizontal
				if (col >= 1 && state [row, col - 1] == me) {
					// Each adjacent own disc adds 2, across seven directions: two horizontal, one
					// below and four diagonal.
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				if (col <= 5 && state [row, col + 1] == me) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				// vertical
				if (row <= 4 && state [row + 1, col] == me) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				// diagonal
				if (col >= 1 && row <= 4 && state [row + 1, col - 1] == me) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				if (col <= 5 && row <= 4 && state [row + 1, col + 1] == me) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				if (col >= 1 && row >= 1 && state [row - 1, col - 1] == me) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				if (col <= 5 && row >= 1 && state [row - 1, col + 1] == me) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				// OTHER player
				/////////////////////////////////
				
				// vertical
				if (row <= 2 && state [row + 1, col] == other && state [row + 2, col] == other && state [row + 3, col] == other) {
					// An opponent three in a line adds 1 * 4 + 4 = 8, half the 16 given for an own
					// three, so an own three outweighs a lone opposing three.
					Score_mat [i] = Score_mat [i] + 1 * 4 + 4;
				}
				// horizontal
				if (col >= 3 && state [row, col - 1] == other && state [row, col - 2] == other && state [row, col - 3] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 4 + 4;
				}
				if (col <= 3 && state [row, col + 1] == other && state [row, col + 2] == other && state [row, col + 3] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 4 + 4;
				}
				// diagonal
				if (col >= 3 && row <= 2 && state [row + 1, col - 1] == other && state [row + 2, col - 2] == other && state [row + 3, col - 3] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 4 + 4;
				}
				if (col <= 3 && row <= 2 && state [row + 1, col + 1] == other && state [row + 2, col + 2] == other && state [row + 3, col + 3] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 4 + 4;
				}
				if (col >= 3 && row >= 3 && state [row - 1, col - 1] == other && state [row - 2, col - 2] == other && state [row - 3, col - 3] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 4 + 4;
				}
				if (col <= 3 && row >= 3 && state [row - 1, col + 1] == other && state [row - 2, col + 2] == other && state [row - 3, col + 3] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 4 + 4;
				}
				// LEVEL 2, TWO IN A ROW
				// vertical
				if (row <= 3 && state [row + 1, col] == other && state [row + 2, col] == other) {
					// Opponent twos and single neighbours score 4 and 2, the same as the mover's
					// own.
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				// horizontal
				if (col >= 2 && state [row, col - 1] == other && state [row, col - 2] == other) {
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				if (col <= 4 && state [row, col + 1] == other && state [row, col + 2] == other) {
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				// diagnol
				if (col >= 2 && row <= 3 && state [row + 1, col - 1] == other && state [row + 2, col - 2] == other) {
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				if (col <= 4 && row <= 3 && state [row + 1, col + 1] == other && state [row + 2, col + 2] == other) {
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				if (col >= 2 && row >= 2 && state [row - 1, col - 1] == other && state [row - 2, col - 2] == other) {
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				if (col <= 4 && row >= 2 && state [row - 1, col + 1] == other && state [row - 2, col + 2] == other) {
					Score_mat [i] = Score_mat [i] + 2 * 2;
				}
				// LEVEL 3
				// horizontal
				if (col >= 1 && state [row, col - 1] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				if (col <= 5 && state [row, col + 1] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				// vertical
				if (row <= 4 && state [row + 1, col] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				// diagonal
				if (col >= 1 && row <= 4 && state [row + 1, col - 1] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				if (col <= 5 && row <= 4 && state [row + 1, col + 1] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				if (col >= 1 && row >= 1 && state [row - 1, col - 1] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
				if (col <= 5 && row >= 1 && state [row - 1, col + 1] == other) {
					Score_mat [i] = Score_mat [i] + 1 * 2;
				}
			}
		}
		
		// Example: if column 2 has three own discs directly to its right, it scores 16 + 4 + 2 =
		// 22 and is returned over columns with smaller scores.
		int BestMoveScore = 0;
		int BestMoveIndex = 3;  //set to the middle.
		int total = 0;

		for (int i = 0; i < GameBoard.BoardWidth; i++) {
			// find the best
			if (Score_mat [i] > BestMoveScore) {
				// Strict greater-than keeps the leftmost column among equal top scores.
				BestMoveScore = Score_mat [i];
				BestMoveIndex = i;
			}
			// find if the board is empty           
			total += Score_mat [i];
		}
		
		// A zero total means no pattern touched any landing cell, so RND.Range chooses the column
		// instead.
		if (total == 0) {
			BestMoveIndex = RND.Range(0, GameBoard.BoardWidth);
		}
		return BestMoveIndex;
	}
}
