/// <summary>
/// A view of a GameBoard for the computer players: rows counted from the top and the player to
/// move. It reads the board as it stands, so one board serves both views.
/// </summary>
public class SimpleBoard
{
	private GameBoard board;
	private int player;

	public SimpleBoard(GameBoard board, int player)
	{
		this.board = board;
		this.player = player;
	}

	/// <summary>
	/// The cells with row 0 at the top: 0 empty, 1 and 2 the players.
	/// </summary>
	public int[,] view()
	{
		int[,] state = new int[GameBoard.BoardHeight, GameBoard.BoardWidth];
		for (int row = 0; row < GameBoard.BoardHeight; row++)
		{
			for (int col = 0; col < GameBoard.BoardWidth; col++)
			{
				state[GameBoard.BoardHeight - 1 - row, col] = board.getBoard()[row][col];
			}
		}
		return state;
	}

	/// <summary>
	/// The number of discs in each column.
	/// </summary>
	public int[] ret_col()
	{
		int[] cols = new int[GameBoard.BoardWidth];
		for (int row = 0; row < GameBoard.BoardHeight; row++)
		{
			for (int col = 0; col < GameBoard.BoardWidth; col++)
			{
				if (board.getBoard()[row][col] != 0)
					cols[col]++;
			}
		}
		return cols;
	}

	public int next()
	{
		return player;
	}
}
