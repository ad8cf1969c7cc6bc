using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TicTacToeTests : SceneTest
{
	private static string[] Marks()
	{
		return Enumerable.Range(0, 9).Select(n => Get<tk2dSprite>("Cell_" + n / 3 + "_" + n % 3).spriteName).ToArray();
	}

	private static void TapCell(int n)
	{
		Host.Tap(234 + 150 * (n / 3), 662 - 150 * (n % 3));
	}

	[Fact]
	public void TapsPlayARoundAgainstTheComputerToItsEnd()
	{
		Host.Start("MiniGameTicTacToe");
		TapCell(0);
		Assert.Equal("x", Marks()[0]);
		Assert.Equal(1, Marks().Count(m => m == "0"));
		TapCell(0);
		Assert.Equal(2, Marks().Count(m => m != string.Empty));

		while (!Lines.Contains("sound: win"))
		{
			TapCell(System.Array.IndexOf(Marks(), string.Empty));
			Engine.Run(1.2f);
		}
		string result = Get<tk2dTextMesh>("SolvedText").text;
		Assert.Contains(result, new[] { "You Won", "You Lost", "Game Draw" });
		Assert.True(Shown("DialogComplete"));
		Assert.Equal(result != "Game Draw", Get<TrailRenderer>("Line").enabled);

		string[] before = Marks();
		int free = System.Array.IndexOf(before, string.Empty);
		if (free >= 0) TapCell(free);
		Assert.Equal(before, Marks());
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
		typeof(TicTacGame).GetField("player", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, TicTacGame.VALUE_O);
		game.CompGame();
		Engine.Run(1.2f);
		return game;
	}

	[Fact]
	public void ComputerTakesItsWinningCellBeforeBlocking()
	{
		TicTacGame game = ComputerToMove(new[,] { { 1, 1, 0 }, { 2, 2, 0 }, { 1, 0, 0 } });
		Assert.False(game.isEmptyCell(1, 2));
		Assert.True(game.isEmptyCell(0, 2));
		Assert.Equal("You Lost", Get<tk2dTextMesh>("SolvedText").text);
	}

	[Fact]
	public void ComputerBlocksALineOfTwo()
	{
		TicTacGame game = ComputerToMove(new[,] { { 0, 1, 0 }, { 0, 1, 0 }, { 2, 0, 0 } });
		Assert.False(game.isEmptyCell(2, 1));
		Assert.False(game.isFinished);
		Assert.Equal("0", Get<tk2dSprite>("Cell_1_2").spriteName);
	}

	[Fact]
	public void FullBoardWithoutALineIsADraw()
	{
		Host.Start("MiniGameTicTacToe");
		TicTacGame game = new TicTacGame(Get<MiniGameTicTacToe>("Game"));
		typeof(TicTacGame).GetField("arr", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, new[,] { { 1, 2, 1 }, { 1, 2, 2 }, { 2, 1, 0 } });
		game.humanMove(2, 2);
		Engine.Run(1.2f);
		Assert.True(game.arr_isFull());
		Assert.Equal("Game Draw", Get<tk2dTextMesh>("SolvedText").text);
	}
}
