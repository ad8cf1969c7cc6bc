/*
 * Drives the tic-tac-toe scene through screen taps and direct calls on its game object, then
 * checks cell sprite names, the solved text and the win line. The helpers map a cell index to a
 * scene object name and a tap point, and read all nine marks in index order. Some tests set the
 * game's private board and turn by reflection before calling its move methods, so those boards use
 * the same column-of-rows layout as the cell names.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TicTacToeTests : SceneTest
{
	/// <summary>Cell n is column n / 3, row n % 3 from the top.</summary>
	private static GameObject Cell(int n)
	{
		return Engine.Find("Cell_" + n / 3 + "_" + n % 3);
	}

	private static string[] Marks()
	{
		return Enumerable.Range(0, 9).Select(n => Cell(n).GetComponent<tk2dSprite>().spriteName).ToArray();
	}

	private static void TapCell(int n)
	{
		// Cells are 150 units apart, with y falling as the row grows: n = 5 is column 1, row 2,
		// tapped at (384, 362).
		Host.Tap(234 + 150 * (n / 3), 662 - 150 * (n % 3));
	}

	/// <summary>The marks of the cells that the win line passes over, from its start to where it ends.</summary>
	private static string[] MarksUnderLine()
	{
		// The end point is read from the line's current position, so it is meaningful only after
		// the tween has had time to run.
		Vector3 from = Get<TweenPosition>("Line").from, to = Engine.Find("Line").transform.localPosition;
		// 101 points from start to end inclusive, each with z set to 0.
		Vector3[] stroke = Enumerable.Range(0, 101).Select(k => Vector3.Lerp(from, to, k / 100f)).Select(p => new Vector3(p.x, p.y, 0)).ToArray();
		string[] marks = Marks();
		return Enumerable.Range(0, 9).Where(n =>
		{
			Vector3 cell = Cell(n).transform.localPosition;
			// A cell counts as under the line when any sampled point lies within 20 units of it.
			return stroke.Any(p => Vector3.Distance(p, cell) < 20);
		}).Select(n => marks[n]).ToArray();
	}

	[Fact]
	public void TapsPlayARoundAgainstTheComputerToItsEnd()
	{
		Host.Start("MiniGameTicTacToe");
		TapCell(0);
		Assert.Equal("x", Marks()[0]);
		// After the first tap the computer has placed exactly one "0".
		Assert.Equal(1, Marks().Count(m => m == "0"));
		TapCell(0);
		// Tapping the taken cell 0 again adds no mark.
		Assert.Equal(2, Marks().Count(m => m != string.Empty));

		// The computer answers in the middle column and completes it.
		TapCell(6);
		TapCell(2);
		Engine.Run(1.2f);
		AssertComplete("You Lost");
		Assert.Equal(new[] { "0", "0", "0" }, MarksUnderLine());
		Assert.True(Get<TrailRenderer>("Line").enabled);

		// Once the round is over, a tap on an empty cell leaves every mark unchanged.
		string[] before = Marks();
		TapCell(System.Array.IndexOf(before, string.Empty));
		Assert.Equal(before, Marks());
	}

	[Fact]
	public void RowAndDiagonalWinsDrawTheLineOverTheirCells()
	{
		foreach (int[] taps in new[] { new[] { 4, 2, 1 }, new[] { 5, 1, 2 }, new[] { 0, 1, 3 } })
		{
			// Unity's random generator is reset to the same state before each round.
			UnityEngine.Random.seed = 7;
			Host.Start("MiniGameTicTacToe");
			foreach (int n in taps) TapCell(n);
			Engine.Run(1.2f);
			Assert.Equal(new[] { "0", "0", "0" }, MarksUnderLine());
		}
	}

	/// <summary>
	/// A round of the scene's game from the given board (columns of rows: 1 X, 2 O), with the
	/// computer to move.
	/// </summary>
	private static TicTacGame ComputerToMove(int[,] board)
	{
		Host.Start("MiniGameTicTacToe");
		TicTacGame game = new TicTacGame(Get<MiniGameTicTacToe>("Game"));
		typeof(TicTacGame).GetField("arr", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, board);
		// Setting the turn to O makes the following CompGame call move for the computer.
		typeof(TicTacGame).GetField("player", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, TicTacGame.VALUE_O);
		game.CompGame();
		Engine.Run(1.2f);
		return game;
	}

	[Fact]
	public void ComputerTakesItsWinningCellBeforeBlocking()
	{
		// O completes column 1 at (1, 2), while (0, 2) would block X's column 0; only the win is
		// taken.
		TicTacGame game = ComputerToMove(new[,] { { 1, 1, 0 }, { 2, 2, 0 }, { 1, 0, 0 } });
		Assert.False(game.isEmptyCell(1, 2));
		Assert.True(game.isEmptyCell(0, 2));
		Assert.Equal("You Lost", Get<tk2dTextMesh>("SolvedText").text);
	}

	[Fact]
	public void ComputerBlocksALineOfTwo()
	{
		// X holds (0, 1) and (1, 1), so O must block at (2, 1) without ending the round.
		TicTacGame game = ComputerToMove(new[,] { { 0, 1, 0 }, { 0, 1, 0 }, { 2, 0, 0 } });
		Assert.False(game.isEmptyCell(2, 1));
		Assert.False(game.isFinished);
		Assert.Equal("0", Get<tk2dSprite>("Cell_2_1").spriteName);
	}

	[Fact]
	public void FullBoardWithoutALineIsADraw()
	{
		Host.Start("MiniGameTicTacToe");
		TicTacGame game = new TicTacGame(Get<MiniGameTicTacToe>("Game"));
		// Only (2, 2) is empty, and whichever mark fills it, no row, column or diagonal gets three
		// alike.
		typeof(TicTacGame).GetField("arr", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, new[,] { { 1, 2, 1 }, { 1, 2, 2 }, { 2, 1, 0 } });
		game.humanMove(2, 2);
		Engine.Run(1.2f);
		Assert.True(game.arr_isFull());
		Assert.Equal("Game Draw", Get<tk2dTextMesh>("SolvedText").text);
	}
}
