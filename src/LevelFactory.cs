/*
 * Lays out a starting pattern on a 5 by 5 grid of lamps for the puzzle in MiniGameLightsOut: every
 * lamp is first switched off, then the one block whose number equals level switches on its listed
 * lamps. MiniGameLightsOut calls loadLevel from Start with the level stored in PlayerPrefs, or 1
 * when nothing is stored, and passes a grid indexed [row, col]. The player then has to switch
 * every lamp off again by clicking.
 */
using UnityEngine;

public class LevelFactory
{
		/// <summary>
		/// Needs a non-null Lamp at every index from [0,0] to [4,4]; a smaller array makes the
		/// first loop throw IndexOutOfRangeException, and a null entry throws
		/// NullReferenceException. A level with no block, such as 0 or 53, leaves the whole grid
		/// off. A new number is only ever reached if PlayerPrefs holds it, and in MiniGameLightsOut
		/// that value comes from rndLevel or the default 1.
		/// </summary>
		public static void loadLevel (int level, Lamp[,] lamps)
		{
				// Clearing first matters because the blocks below only switch lamps on; without it
				// any lamp already lit would stay lit and become part of the pattern.
				for (int a = 0; a < 5; a++)
						for (int b = 0; b < 5; b++)
								lamps [a, b].off ();

				// Each level is its own if rather than else if, but at most one block can run
				// because level equals a single number. Level 1 uses 17 lamps: a three-lamp L in
				// each corner, such as [0,0], [0,1] and [1,0], plus a five-lamp plus sign centred
				// on [2,2].
				if (level == 1) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [1, 0].on ();

						lamps [0, 3].on ();
						lamps [0, 4].on ();
						lamps [1, 4].on ();

						lamps [3, 0].on ();
						lamps [4, 0].on ();
						lamps [4, 1].on ();

						lamps [4, 3].on ();
						lamps [4, 4].on ();
						lamps [3, 4].on ();

						lamps [1, 2].on ();
						lamps [2, 1].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();
						lamps [3, 2].on ();
				}
				// Level 2 uses 14 lamps; row 2 has only [2,1] and [2,3], and rows 3 and 4 both
				// light columns 0, 2 and 4.
				if (level == 2) {
						lamps [1, 0].on ();
						lamps [3, 0].on ();
						lamps [4, 0].on ();
						lamps [0, 1].on ();
						lamps [1, 1].on ();
						lamps [2, 1].on ();
						lamps [3, 2].on ();
						lamps [4, 2].on ();
						lamps [0, 3].on ();
						lamps [1, 3].on ();
						lamps [2, 3].on ();
						lamps [1, 4].on ();
						lamps [3, 4].on ();
						lamps [4, 4].on ();
				}
				// Level 3 uses 12 lamps, with [2,2] the only lit lamp in row 2 and both top
				// corners lit.
				if (level == 3) {
						lamps [0, 0].on ();
						lamps [0, 4].on ();
						lamps [1, 0].on ();
						lamps [1, 1].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();
						lamps [2, 2].on ();
						lamps [3, 0].on ();
						lamps [3, 2].on ();
						lamps [4, 0].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
				}
				// Level 4 uses 11 lamps; row 1 stays dark, and rows 0 and 2 both light every
				// column except 2.
				if (level == 4) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();
						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();
						lamps [3, 4].on ();
						lamps [4, 0].on ();
						lamps [4, 1].on ();
				}
				// Level 5 lights all 25 lamps, row by row, so the puzzle starts from a fully lit
				// board.
				if (level == 5) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();
						lamps [1, 0].on ();
						lamps [1, 1].on ();
						lamps [1, 2].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();
						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();
						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();
						lamps [3, 4].on ();
						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();
				}
				// Level 6 uses 8 lamps: a 2 by 2 block in the top right (rows 0 to 1, columns 3 to
				// 4) and one in the bottom left (rows 3 to 4, columns 0 to 1).
				if (level == 6) {
						lamps [0, 3].on ();
						lamps [0, 4].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();
						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [4, 0].on ();
						lamps [4, 1].on ();
				}
				// Level 7 uses 11 lamps: the whole of row 2 plus columns 1 to 3 of rows 1 and 3.
				if (level == 7) {
						lamps [1, 1].on ();
						lamps [1, 2].on ();
						lamps [1, 3].on ();
						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();
						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();
				}
				// Level 8 uses 9 lamps, the centre 3 by 3 square from [1,1] to [3,3], so the outer
				// ring stays dark.
				if (level == 8) {
						lamps [1, 1].on ();
						lamps [1, 2].on ();
						lamps [1, 3].on ();

						lamps [2, 1].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();

						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();

				}
				// Level 9 uses 16 lamps in four 2 by 2 corner blocks, which leaves row 2 and
				// column 2 dark.
				if (level == 9) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [1, 0].on ();
						lamps [1, 1].on ();

						lamps [0, 3].on ();
						lamps [0, 4].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 3].on ();
						lamps [3, 4].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}

				// Level 10 uses 17 lamps: rows 0 and 4 in full, columns 1 to 3 of rows 1 and 3,
				// and the centre [2,2].
				if (level == 10) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 1].on ();
						lamps [1, 2].on ();
						lamps [1, 3].on ();
						lamps [2, 2].on ();

						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				// Level 11 uses 16 lamps, the whole outer ring, so the centre 3 by 3 square is
				// dark.
				if (level == 11) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 4].on ();

						lamps [2, 0].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 4].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				// Level 12 uses 12 lamps in two triangles: [0,2] to [0,4], [1,3], [1,4] and [2,4]
				// at the top right, and [2,0], [3,0], [3,1] and [4,0] to [4,2] at the bottom left.
				if (level == 12) {
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [2, 4].on ();

						lamps [2, 0].on ();
						
						lamps [3, 0].on ();
						lamps [3, 1].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();

				}
				// Level 13 uses 9 lamps along both diagonals, which share the centre [2,2].
				if (level == 13) {
						lamps [0, 0].on ();
						lamps [0, 4].on ();
						lamps [1, 1].on ();
						lamps [1, 3].on ();

						lamps [2, 2].on ();

						lamps [3, 1].on ();
						lamps [3, 3].on ();

						lamps [4, 0].on ();
						lamps [4, 4].on ();

				}
				// Level 14 uses 21 lamps: rows 0, 2 and 4 in full plus columns 0, 2 and 4 of rows
				// 1 and 3, so only [1,1], [1,3], [3,1] and [3,3] are dark.
				if (level == 14) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 2].on ();
						lamps [1, 4].on ();

						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 2].on ();
						lamps [3, 4].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				// Level 15 uses 18 lamps: [0,0], columns 0 to 3 of rows 1 to 3, and the whole of
				// row 4.
				if (level == 15) {
						lamps [0, 0].on ();
						lamps [1, 0].on ();
						lamps [1, 1].on ();
						lamps [1, 2].on ();
						lamps [1, 3].on ();

						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				// Level 16 uses 24 lamps; every lamp except the centre [2,2] is lit.
				if (level == 16) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 1].on ();
						lamps [1, 2].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();
						lamps [3, 4].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				// Level 17 uses 11 lamps: the two diagonals of level 13 plus [0,2] and [4,2].
				if (level == 17) {
						lamps [0, 0].on ();
						lamps [0, 2].on ();
						lamps [0, 4].on ();

						lamps [1, 1].on ();
						lamps [1, 3].on ();

						lamps [2, 2].on ();

						lamps [3, 1].on ();
						lamps [3, 3].on ();

						lamps [4, 0].on ();
						lamps [4, 2].on ();
						lamps [4, 4].on ();

				}
				// Level 18 uses 16 lamps; row 2 is dark, columns 0, 1, 2 and 4 are lit in rows 0
				// and 1, and columns 0, 2, 3 and 4 in rows 3 and 4.
				if (level == 18) {

						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 1].on ();
						lamps [1, 2].on ();
						lamps [1, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();
						lamps [3, 4].on ();

						lamps [4, 0].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();


				}
				// Level 19 uses 19 lamps: columns 0, 1, 3 and 4 of rows 1 to 4 plus [0,1], [0,3]
				// and [0,4], so column 2 and [0,0] are dark.
				if (level == 19) {

						lamps [0, 1].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 1].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 3].on ();
						lamps [3, 4].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();


				}
				// Level 20 uses 19 lamps; the 6 dark ones are [0,0], [1,1], [1,2], [1,3], [2,2]
				// and [3,2].
				if (level == 20) {

						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 4].on ();

						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 3].on ();
						lamps [3, 4].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				// Level 21 uses 15 lamps: row 0 except [0,0], all of row 1, and columns 3 and 4 of
				// rows 2 to 4.
				if (level == 21) {

						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 1].on ();
						lamps [1, 2].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 3].on ();
						lamps [3, 4].on ();

						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				// Level 22 uses 17 lamps: columns 0 to 2 in every row plus the two right-hand
				// corners [0,4] and [4,4].
				if (level == 22) {

						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();

						lamps [1, 0].on ();
						lamps [1, 1].on ();
						lamps [1, 2].on ();

						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 2].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 2].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();

						lamps [0, 4].on ();
						lamps [4, 4].on ();

				}
				// Level 23 uses 13 lamps: rows 0 and 4 in full, joined by column 2 in rows 1 to 3.
				if (level == 23) {

						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 2].on ();
						lamps [2, 2].on ();
						lamps [3, 2].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				// Level 24 uses 6 lamps: the 2 by 2 block [1,1] to [2,2] plus [3,2] and [3,3].
				if (level == 24) {

						lamps [1, 1].on ();
						lamps [1, 2].on ();

						lamps [2, 1].on ();
						lamps [2, 2].on ();

						lamps [3, 2].on ();
						lamps [3, 3].on ();

				}
				// Level 25 uses 11 lamps running from the top-right corner through [2,2] to the
				// bottom-left corner.
				if (level == 25) {

						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 2].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [2, 2].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 2].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();

				}
				// Level 26 uses 14 lamps: columns 0 and 1 of rows 1 to 4, columns 3 and 4 of rows
				// 0 and 1, and [4,3] and [4,4].
				if (level == 26) {

						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 1].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [2, 0].on ();
						lamps [2, 1].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();

						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				// Level 27 uses 13 lamps: the centre 3 by 3 square plus the four corners.
				if (level == 27) {
						lamps [0, 0].on ();
						lamps [0, 4].on ();

						lamps [1, 1].on ();
						lamps [1, 2].on ();
						lamps [1, 3].on ();

						lamps [2, 1].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();

						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();

						lamps [4, 0].on ();
						lamps [4, 4].on ();

				}

				// Level 28 uses 13 lamps, namely every cell whose row plus column is even; for
				// example [1,1] is lit because 1 + 1 = 2, while [1,2] is not.
				if (level == 28) {
						lamps [0, 0].on ();
						lamps [0, 2].on ();
						lamps [0, 4].on ();

						lamps [1, 1].on ();
						lamps [1, 3].on ();

						lamps [2, 0].on ();
						lamps [2, 2].on ();
						lamps [2, 4].on ();

						lamps [3, 1].on ();
						lamps [3, 3].on ();

						lamps [4, 0].on ();
						lamps [4, 2].on ();
						lamps [4, 4].on ();

				}
				// Level 29 uses 11 lamps; row 2 lights columns 1 to 4, and the other rows hold one
				// to three lamps each.
				if (level == 29) {
						lamps [0, 2].on ();

						lamps [1, 0].on ();
						lamps [1, 3].on ();

						lamps [2, 1].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 3].on ();

				}
				// Level 30 uses 12 lamps: the whole bottom row, the whole right column, and the
				// anti-diagonal cells [1,3], [2,2] and [3,1].
				if (level == 30) {
						lamps [0, 4].on ();

						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [2, 2].on ();
						lamps [2, 4].on ();

						lamps [3, 1].on ();
						lamps [3, 4].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				// Level 31 uses 17 lamps, with row 2 in full and the centre column dark in rows 0,
				// 1 and 3.
				if (level == 31) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 1].on ();
						lamps [1, 3].on ();

						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 3].on ();
						lamps [3, 4].on ();

						lamps [4, 0].on ();
						lamps [4, 4].on ();

				}
				// Level 32 uses 13 lamps; column 1 is lit in rows 0 to 4, and row 4 lights columns
				// 0 to 3.
				if (level == 32) {
						lamps [0, 1].on ();
						lamps [0, 2].on ();

						lamps [1, 1].on ();
						lamps [1, 2].on ();
						lamps [1, 4].on ();

						lamps [2, 1].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();

				}

				// Level 33 uses 14 lamps, with rows 2 and 3 holding four lamps each.
				if (level == 33) {
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 1].on ();
						lamps [1, 2].on ();

						lamps [2, 0].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();

						lamps [4, 0].on ();
						lamps [4, 3].on ();

				}

				// Level 34 uses 13 lamps, and row 3 is entirely dark.
				if (level == 34) {

						lamps [0, 0].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 2].on ();
						lamps [1, 4].on ();

						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 3].on ();

				}
				// Level 35 uses 14 lamps, with only [2,3] lit in row 2.
				if (level == 35) {

						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 1].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [2, 3].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();

				}
				// Level 36 uses 15 lamps, starting with the whole of row 0.
				if (level == 36) {

						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 3].on ();

						lamps [2, 1].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 4].on ();

						lamps [4, 0].on ();
						lamps [4, 2].on ();

				}
				// Level 37 uses 12 lamps, with [2,2] the only lit lamp in row 2.
				if (level == 37) {

						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 2].on ();
						lamps [1, 3].on ();

						lamps [2, 2].on ();

						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();
						lamps [3, 4].on ();

						lamps [4, 0].on ();
						lamps [4, 3].on ();

				}
				// Level 38 uses 11 lamps, with single lamps in rows 0 and 4 and three in each
				// middle row.
				if (level == 38) {

						lamps [0, 4].on ();

						lamps [1, 2].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 2].on ();

						lamps [4, 2].on ();

				}

				// Level 39 uses 15 lamps, with only [3,2] lit in row 3.
				if (level == 39) {

						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 2].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 2].on ();

						lamps [3, 2].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				// Level 40 uses 15 lamps, with only [4,3] lit in row 4.
				if (level == 40) {

						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 2].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [2, 2].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();

						lamps [4, 3].on ();

				}
				// Level 41 uses 15 lamps: rows 0 and 4 in full, plus [1,0], [2,1], [2,4], [3,3]
				// and [3,4].
				if (level == 41) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();

						lamps [2, 1].on ();
						lamps [2, 4].on ();

						lamps [3, 3].on ();
						lamps [3, 4].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();
				}
				// Level 42 lights lamps in rows 0 to 3 only, so row 4 stays dark.
				if (level == 42) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();

						lamps [2, 2].on ();

						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();
						lamps [0, 1].on ();
						lamps [0, 4].on ();

				}
				// Level 43 uses 12 lamps; row 0 is dark and row 4 is lit in full.
				if (level == 43) {

						lamps [1, 1].on ();

						lamps [2, 0].on ();
						lamps [2, 1].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 1].on ();
						lamps [3, 2].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				// Level 44 uses 13 lamps, with rows 3 and 4 each lighting columns 0 to 3.
				if (level == 44) {

						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 1].on ();
						lamps [1, 2].on ();

						lamps [2, 1].on ();

						lamps [3, 0].on ();
						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();

				}
				// Level 45 uses 11 lamps; row 2 is dark and row 1 is lit in full.
				if (level == 45) {
						lamps [0, 3].on ();

						lamps [1, 0].on ();
						lamps [1, 1].on ();
						lamps [1, 2].on ();
						lamps [1, 3].on ();
						lamps [1, 4].on ();

						lamps [3, 2].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();

				}
				// Level 46 lights nothing in column 0 or column 4; its lamps sit in columns 1 to
				// 3.
				if (level == 46) {
						lamps [0, 1].on ();
						lamps [0, 1].on ();

						lamps [1, 3].on ();

						lamps [2, 1].on ();
						lamps [2, 3].on ();

						lamps [3, 2].on ();

						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();

				}
				// Level 47 uses 6 lamps, and row 3 is dark.
				if (level == 47) {
						lamps [0, 0].on ();
						lamps [0, 3].on ();

						lamps [1, 4].on ();

						lamps [2, 1].on ();

						lamps [4, 0].on ();
						lamps [4, 2].on ();

				}
				// Level 48 uses 16 lamps, with row 4 in full and row 2 lighting columns 1 to 4.
				if (level == 48) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 4].on ();

						lamps [1, 1].on ();
						lamps [1, 4].on ();

						lamps [2, 1].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 1].on ();
						lamps [3, 3].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 3].on ();
						lamps [4, 4].on ();

				}
				
				// Level 49 uses 14 lamps: rows 0 and 4 nearly full, and a short diagonal of lamps
				// through [2,2] between them.
				if (level == 49) {
						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 2].on ();

						lamps [2, 1].on ();
						lamps [2, 2].on ();
	
						lamps [3, 2].on ();
						lamps [3, 3].on ();

						lamps [4, 0].on ();
						lamps [4, 1].on ();
						lamps [4, 2].on ();
						lamps [4, 4].on ();
				}
				// Level 50 uses 11 lamps, with two or three in each row.
				if (level == 50) {
						lamps [0, 0].on ();
						lamps [0, 2].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 2].on ();

						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 1].on ();
						lamps [3, 3].on ();

						lamps [4, 0].on ();
						lamps [4, 3].on ();
				}
				// Level 51 uses 12 lamps, with row 2 lighting columns 1 to 4.
				if (level == 51) {
						lamps [0, 1].on ();
						lamps [0, 3].on ();

						lamps [1, 0].on ();
						lamps [1, 3].on ();

						lamps [2, 1].on ();
						lamps [2, 2].on ();
						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 0].on ();
						lamps [3, 2].on ();

						lamps [4, 1].on ();
						lamps [4, 2].on ();
				}
				// Level 52 uses 13 lamps and is the highest-numbered block; rndLevel in
				// MiniGameLightsOut passes 52 as the upper argument to RND.Range.
				if (level == 52) {

						lamps [0, 0].on ();
						lamps [0, 1].on ();
						lamps [0, 2].on ();
						lamps [0, 3].on ();
						lamps [0, 4].on ();

						lamps [1, 0].on ();
						lamps [1, 1].on ();

						lamps [2, 3].on ();
						lamps [2, 4].on ();

						lamps [3, 1].on ();
						lamps [3, 2].on ();
						lamps [3, 3].on ();
						
						lamps [4, 2].on ();
				}
		}
}
