using UnityEngine;

/// <summary>
/// Four in a Row against the computer: the player's discs are 1, the computer's 2. Column c,
/// row r (from the bottom) sits at (-270 + 90 c, -225 + 90 r) under parent.
/// </summary>
public class MiniGameFour : ControllerMiniGame
{
	public Transform parent;
	public GameObject ballPrefab;

	private const int HUMAN = 1;
	private const int COMPUTER = 2;

	private GameBoard board;
	private Player computer;

	void Start()
	{
		board = new GameBoard();
		if (RND.Range(0, 2) == 0)
			computer = new AggressivePlayer();
		else
			computer = new DefensivePlayer();
	}

	/// <summary>
	/// Drops the player's disc in a column that has room, then lets the computer answer.
	/// </summary>
	public void HumanMove(int column)
	{
		if (isFinished || !board.isLegalMove(column))
			return;

		Drop(column, HUMAN);
		if (CheckGameOver())
			return;

		int answer = computer.go(new SimpleBoard(board, COMPUTER));
		// The players fall back on a random column, which may be full.
		if (!board.isLegalMove(answer))
		{
			answer = board.getLegalMoves()[0].getX();
		}
		Drop(answer, COMPUTER);
		CheckGameOver();
	}

	private void Drop(int column, int player)
	{
		int row = 0;
		foreach (AIMove move in board.getLegalMoves())
		{
			if (move.getX() == column)
				row = move.getY();
		}
		board.playMove(column, row, player);

		GameObject disc = (GameObject)Instantiate(ballPrefab);
		disc.transform.parent = parent;
		disc.transform.localPosition = new Vector3(-270 + 90 * column, -225 + 90 * row, -2);
		disc.GetComponent<FourBall>().Set(player, row, column);
		disc.GetComponent<tk2dSprite>().SetSprite("disc_" + player);
	}

	/// <summary>
	/// GameBoard.gameOver gives the winner, 0 for a full board or -1 while play goes on.
	/// </summary>
	private bool CheckGameOver()
	{
		int result = board.gameOver();
		if (result == -1)
			return false;

		if (result == HUMAN)
			CompleteGame(2);
		else if (result == COMPUTER)
			CompleteGame(3);
		else
			CompleteGame(4);
		return true;
	}
}
