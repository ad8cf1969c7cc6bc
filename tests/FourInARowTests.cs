/*
 * Plays the four-in-a-row scene by tapping columns, and tests the board logic and the two computer
 * players directly. Board builds a GameBoard by replaying each row string's discs through
 * playMove. Rows go bottom first, so later rows stack on earlier discs in the same column.
 * gameOver is expected to give −1 while play goes on, the winner's number for four in a line, and
 * 0 for a full board with no line.
 */
using System.Linq;
using Xunit;

public class FourInARowTests : SceneTest
{
	private static FourBall[] Discs()
	{
		return UnityEngine.Engine.Scene.Select(o => o.GetComponent<FourBall>()).Where(d => d != null).ToArray();
	}

	/// <summary>A board from its rows, bottom first: '1' and '2' the players' discs, '.' empty.</summary>
	private static GameBoard Board(params string[] rows)
	{
		GameBoard board = new GameBoard();
		foreach (string row in rows)
		{
			for (int c = 0; c < row.Length; c++)
			{
				// row[c] − '0' turns the characters '1' and '2' into players 1 and 2.
				if (row[c] != '.') board.playMove(c, 0, row[c] - '0');
			}
		}
		return board;
	}

	[Fact]
	public void TappedColumnsPlayAGameAgainstTheComputerToItsEnd()
	{
		Host.Start("MiniGameFourInARow");
		Host.Tap(114, 512);
		FourBall first = Discs().Single(d => d.color == 1);
		Assert.Equal(new[] { 0, 0 }, new[] { first.i, first.j });
		Assert.Single(Discs(), d => d.color == 2);

		// Taps cycle through the seven columns, 90 pixels apart from x 114. They stop at the win
		// sound or after 42 taps, the cell count of the full 6 by 7 board used below.
		for (int n = 0; n < 42 && !Lines.Contains("sound: win"); n++)
		{
			Host.Tap(114 + 90 * (n % 7), 512);
			UnityEngine.Engine.Run(1.2f);
		}
		Assert.Contains(Get<tk2dTextMesh>("SolvedText").text, new[] { "You Won", "You Lost", "Game Draw" });
		Assert.True(Shown("DialogComplete"));
		int discs = Discs().Length;
		// Once the game is over, a tap on the board adds no disc.
		Host.Tap(384, 512);
		Assert.Equal(discs, Discs().Length);
	}

	[Fact]
	public void GameOverFindsFourInEachDirectionAndADraw()
	{
		Assert.Equal(-1, Board("1112...").gameOver());
		Assert.Equal(1, Board("1111...").gameOver());
		Assert.Equal(2, Board("2......", "2......", "2......", "2......").gameOver());
		Assert.Equal(1, Board("1222...", ".122...", "..12...", "...1...").gameOver());
		Assert.Equal(1, Board("2221...", "221....", "21.....", "1......").gameOver());
		Assert.Equal(0, Board("1122112", "2211221", "1122112", "2211221", "1122112", "2211221").gameOver());
	}

	[Fact]
	public void AggressiveWinsBeforeBlockingAndDefensiveBlocks()
	{
		GameBoard board = Board("222...1", "......1", "......1");
		// Player 2 holds three in the bottom row and player 1 three in column 6. The aggressive
		// player completes its own row at column 3, while the defensive one blocks column 6.
		Assert.Equal(3, new AggressivePlayer().go(new SimpleBoard(board, 2)));
		Assert.Equal(6, new DefensivePlayer().go(new SimpleBoard(board, 2)));
	}
}
