/*
 * Chooses a column by scoring the landing cell of each non-full column, counting only the
 * opponent's discs around it. An opponent three in a line scores 8, a two scores 4 and each
 * adjacent disc scores 2. The highest score wins, with the lowest index winning ties, and a random
 * column is used when all scores are zero.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = System.Diagnostics.Debug;

public class DefensivePlayer : Player
{
	public DefensivePlayer()
	{
	}

	public override void setMove(int col)
	{
	}
	
	public override int getType()
	{
		return 2;
	}

	/// <summary>
	/// Runs the same scan as the aggressive player but without the own-disc patterns, so the
	/// mover's own discs never affect the choice.
	/// </summary>
	public override int go(SimpleBoard b)
	{
		int[,] state = b.view();

		int[] cols = b.ret_col();
		int me = b.next();
		// With players numbered 1 and 2, 3 - me is the opponent.
		int other = 3 - me;

		int[] Score_mat = new int[GameBoard.BoardWidth];
		for (int i = 0; i < GameBoard.BoardWidth; i++) {
			Score_mat [i] = 0;
		}

		for (int i = 0; i < GameBoard.BoardWidth; i++) {
			// A full column keeps score 0 and never beats a column with a positive score.
			if (cols [i] == GameBoard.BoardHeight) {
				Score_mat [i] = 0;
			} else {
				// The landing cell is counted from the top: an empty column gives row 5, and a
				// column holding four discs gives row 1.
				int row = 5 - cols [i];
				int col = i;
				// vertical
				if (row <= 2 && state [row + 1, col] == other && state [row + 2, col] == other && state [row + 3, col] == other) {
					// An opponent three in a line adds 8; guards such as row <= 2 keep row + 3
					// within 0 to 5.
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
					// Levels stack: a landing cell at row 2 with opponent discs in rows 3, 4 and 5
					// scores 8 + 4 + 2 = 14 from the vertical checks alone.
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
		
		// Only a strictly higher score replaces the best, so ties go to the leftmost column.
		int BestMoveScore = 0;
		int BestMoveIndex = 3;  //set to the middle.
		int total = 0;

		for (int i = 0; i < GameBoard.BoardWidth; i++) {
			// find the best
			if (Score_mat [i] > BestMoveScore) {
				BestMoveScore = Score_mat [i];
				BestMoveIndex = i;
			}
			// find if the board is empty           
			total += Score_mat [i];
		}

		// A zero total means no opponent disc touches any landing cell, as on an empty board, so
		// RND.Range picks the column.
		if (total == 0) {
			BestMoveIndex = RND.Range(0, GameBoard.BoardWidth);
		}
		return BestMoveIndex;
	}
}
