using System.Collections.Generic;

/// <summary>
/// One colour's path between its two end balls, in the order it was drawn.
/// </summary>
public class ConnectPath
{
	public bool completed;

	private MiniGameConnect game;
	private List<ConnectBallSprite> balls = new List<ConnectBallSprite>();

	/// <summary>
	/// The path of the pair with that index; its balls carry the index as their colour.
	/// </summary>
	public ConnectPath(int index, MiniGameConnect game)
	{
		this.game = game;
	}

	public void Init(ConnectBallSprite end1, ConnectBallSprite end2)
	{
		end1.way = this;
		end2.way = this;
	}

	/// <summary>
	/// From an end ball the path is cleared and starts there; from a path ball it is cut back to
	/// that ball.
	/// </summary>
	public void StartMove(ConnectBallSprite ball)
	{
		if (ball.main)
		{
			Clear();
			Go(ball);
			return;
		}
		int cut = balls.IndexOf(ball) + 1;
		for (int i = cut; i < balls.Count; i++)
		{
			game.Destroy(balls[i]);
		}
		balls.RemoveRange(cut, balls.Count - cut);
		completed = false;
	}

	public void Go(ConnectBallSprite ball)
	{
		balls.Add(ball);
		ball.way = this;
	}

	/// <summary>
	/// Path balls are destroyed and end balls lose their connector.
	/// </summary>
	public void Clear()
	{
		foreach (ConnectBallSprite ball in balls)
		{
			game.Destroy(ball);
		}
		balls.Clear();
		completed = false;
	}

	public bool Contains(ConnectBallSprite ball)
	{
		return balls.Contains(ball);
	}
}
