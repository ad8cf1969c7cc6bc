using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SlidersAndMazesTests : SceneTest
{
	private static SlideSprite[] Tiles()
	{
		return Engine.Scene.Select(o => o.GetComponent<SlideSprite>()).Where(t => t != null).ToArray();
	}

	private static void TapCell(int cell)
	{
		Host.Tap(193 + 127 * (cell % 4), 700 - 127 * (cell / 4));
		Engine.Run(0.2f);
	}

	/// <summary>The board packed four bits a cell, row by row: the tile's number, 0 for the gap.</summary>
	private static ulong Board()
	{
		ulong board = 0;
		foreach (SlideSprite t in Tiles()) board |= (ulong)t.num << (4 * (t.row * 4 + t.col));
		return board;
	}

	private static int At(ulong board, int cell) { return (int)(board >> (4 * cell)) & 15; }

	private static int Distance(ulong board)
	{
		int sum = 0;
		for (int cell = 0; cell < 16; cell++)
		{
			int n = At(board, cell) - 1;
			if (n >= 0) sum += System.Math.Abs(n / 4 - cell / 4) + System.Math.Abs(n % 4 - cell % 4);
		}
		return sum;
	}

	private static IEnumerable<int> Beside(int cell)
	{
		if (cell % 4 > 0) yield return cell - 1;
		if (cell % 4 < 3) yield return cell + 1;
		if (cell > 3) yield return cell - 4;
		if (cell < 12) yield return cell + 4;
	}

	/// <summary>The cells to tap, found by a weighted A* search over the tiles' distances home.</summary>
	private static List<int> Solve(ulong start)
	{
		ulong goal = 0;
		for (int cell = 0; cell < 15; cell++) goal |= (ulong)(cell + 1) << (4 * cell);
		Dictionary<ulong, (ulong board, int tap)> from = new Dictionary<ulong, (ulong, int)> { [start] = (0, -1) };
		Dictionary<ulong, int> cost = new Dictionary<ulong, int> { [start] = 0 };
		PriorityQueue<ulong, int> open = new PriorityQueue<ulong, int>();
		open.Enqueue(start, 0);
		while (open.TryDequeue(out ulong board, out int _) && board != goal)
		{
			int gap = Enumerable.Range(0, 16).First(c => At(board, c) == 0);
			foreach (int cell in Beside(gap))
			{
				ulong next = board & ~(15UL << (4 * cell)) | (ulong)At(board, cell) << (4 * gap);
				if (cost.TryGetValue(next, out int known) && known <= cost[board] + 1) continue;
				cost[next] = cost[board] + 1;
				from[next] = (board, cell);
				open.Enqueue(next, cost[next] + 5 * Distance(next));
			}
		}
		List<int> taps = new List<int>();
		for (ulong b = goal; b != start; b = from[b].board) taps.Insert(0, from[b].tap);
		return taps;
	}

	[Fact]
	public void SlidersShuffleAndTapsBesideTheGapSolveIt()
	{
		Host.Start("MiniGameSliders");
		Assert.Equal(Enumerable.Range(1, 15).Select(n => "" + n), Tiles().Select(t => t.text.text).OrderBy(t => int.Parse(t)));
		TapCell(14);
		Assert.DoesNotContain("sound: click", Lines);
		Engine.Run(0.6f);
		Assert.All(Tiles(), t => Assert.Equal(new Vector3(-191 + 127 * t.col, 188 - 127 * t.row, -1), t.transform.localPosition));

		foreach (int cell in Solve(Board())) TapCell(cell);
		Engine.Run(1.2f);
		AssertComplete("Solved!");
	}

	[Fact]
	public void OnlyATileBesideTheGapSlides()
	{
		Host.Start("MiniGameSliders");
		Engine.Run(0.7f);
		ulong board = Board();
		int gap = Enumerable.Range(0, 16).First(c => At(board, c) == 0);
		int far = Enumerable.Range(0, 16).First(c => c != gap && !Beside(gap).Contains(c));
		TapCell(far);
		Assert.Equal(board, Board());
		Assert.Contains("sound: click", Lines);
		SlideSprite tile = Tiles().Single(t => t.row * 4 + t.col == far);
		Assert.Equal(new Vector3(-191 + 127 * tile.col, 188 - 127 * tile.row, -1), tile.transform.localPosition);

		int near = Beside(gap).First();
		TapCell(near);
		Assert.Equal(0, At(Board(), near));
		Assert.Equal(At(board, near), At(Board(), gap));
	}

	[Fact]
	public void MazeBallRollsWithTheTiltToTheStar()
	{
		Host.Start("MiniGameMazes");
		Transform ball = Engine.Find("MazeBall(Clone)").transform;
		Transform star = Engine.Find("MazeStar").transform;
		Vector3 start = ball.position;
		Vector3 toStar = star.position - start;
		Assert.True(Mathf.Abs(toStar.x) == 520 && Mathf.Abs(toStar.y) == 760);

		Host.Send("Game", "OnSkipClick");
		Host.Execute("tilt " + toStar.x + " " + toStar.y + " 0");
		Assert.Equal(Vector3.zero, Physics.gravity);
		Assert.Equal(start, ball.position);

		Host.Send("Game", "OnSkipCancel");
		Assert.Equal(2000f, Physics.gravity.magnitude, 1);
		Engine.Run(2.5f);
		Assert.Equal("Solved!", Get<tk2dTextMesh>("SolvedText").text);
	}

	[Fact]
	public void MazeConnectsEveryCellWithTwoWayPassages()
	{
		int[,] move = { { 0, -1 }, { -1, 0 }, { 1, 0 }, { 0, 1 } };
		Maze maze = new Maze(21, 15);
		HashSet<(int, int)> reached = new HashSet<(int, int)> { (0, 0) };
		Queue<(int x, int y)> queue = new Queue<(int, int)>(reached);
		while (queue.Count > 0)
		{
			(int x, int y) = queue.Dequeue();
			for (int d = 0; d < 4; d++)
			{
				if ((maze.maze[x, y] & (1 << d)) == 0) continue;
				int nx = x + move[d, 0], ny = y + move[d, 1];
				Assert.NotEqual(0, maze.maze[nx, ny] & (1 << (d ^ 3)));
				if (reached.Add((nx, ny))) queue.Enqueue((nx, ny));
			}
		}
		Assert.Equal(21 * 15, reached.Count);
	}
}
