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

	/// <summary>
	/// The cells from the ball's to the star's along the open passages of the built maze. Cell
	/// (a, b), centred at (40 + 40 a, 40 + 40 b), lies between the maze's posts (a, b) and
	/// (a + 1, b + 1): the wall on its right is post (a + 1, b)'s DOWN piece, the one above it post
	/// (a, b + 1)'s RIGHT piece.
	/// </summary>
	private static List<Vector3> Passage(int[,] posts, Vector3 from, Vector3 to)
	{
		(int, int) start = ((int)from.x / 40 - 1, (int)from.y / 40 - 1);
		Dictionary<(int, int), (int, int)> back = new Dictionary<(int, int), (int, int)> { [start] = start };
		Queue<(int a, int b)> queue = new Queue<(int, int)>(back.Keys);
		while (queue.Count > 0)
		{
			(int a, int b) = queue.Dequeue();
			List<(int, int)> open = new List<(int, int)>();
			if ((posts[a + 1, b] & Maze.DOWN) == 0) open.Add((a + 1, b));
			if ((posts[a, b] & Maze.DOWN) == 0) open.Add((a - 1, b));
			if ((posts[a, b + 1] & Maze.RIGHT) == 0) open.Add((a, b + 1));
			if ((posts[a, b] & Maze.RIGHT) == 0) open.Add((a, b - 1));
			foreach ((int, int) next in open)
				if (back.TryAdd(next, (a, b))) queue.Enqueue(next);
		}
		List<Vector3> path = new List<Vector3>();
		for ((int a, int b) cell = ((int)to.x / 40 - 1, (int)to.y / 40 - 1); cell != start; cell = back[cell])
			path.Insert(0, new Vector3(40 + 40 * cell.a, 40 + 40 * cell.b, from.z));
		return path;
	}

	[Fact]
	public void MazeBallRollsAlongTheBuiltPassagesToTheStarAndStopsAtWalls()
	{
		Host.Start("MiniGameMazes");
		Transform ball = Engine.Find("MazeBall(Clone)").transform;
		Vector3 start = ball.localPosition, star = Engine.Find("MazeStar").transform.localPosition;
		Assert.True(Mathf.Abs(star.x - start.x) == 520 && Mathf.Abs(star.y - start.y) == 760);

		// Pulled away from the star, into the two walls of its corner, the ball stays in its cell.
		Host.Execute("tilt " + (start.x - star.x) + " " + (start.y - star.y) + " 0");
		Engine.Run(1f);
		Assert.True(Vector3.Distance(start, ball.localPosition) < 3);

		Host.Send("Game", "OnSkipClick");
		Vector3 paused = ball.localPosition;
		Host.Execute("tilt " + (star.x - start.x) + " " + (star.y - start.y) + " 0");
		Assert.Equal(Vector3.zero, Physics.gravity);
		Assert.Equal(paused, ball.localPosition);
		Host.Send("Game", "OnSkipCancel");

		// Steered to each cell of the way in turn by tilting towards it, braking as it nears.
		MiniGameMazes game = Get<MiniGameMazes>("Game");
		Maze maze = (Maze)typeof(MiniGameMazes).GetField("maze", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game);
		Rigidbody body = ball.GetComponent<Rigidbody>();
		foreach (Vector3 cell in Passage(maze.maze, start, star))
		{
			for (int frame = 0; frame < 120 && Vector3.Distance(cell, ball.localPosition) > 2; frame++)
			{
				Engine.Tilt((cell - ball.localPosition) * 8 - body.velocity);
				Engine.Step();
			}
		}
		Engine.Run(1.2f);
		AssertComplete("Solved!");
	}

	/// <summary>
	/// The game's size, and a large one where a walk can come back round onto its own path.
	/// </summary>
	[Theory]
	[InlineData(21, 15)]
	[InlineData(500, 500)]
	public void MazeConnectsEveryCellWithTwoWayPassages(int rows, int cols)
	{
		int[,] move = { { 0, -1 }, { -1, 0 }, { 1, 0 }, { 0, 1 } };
		Maze maze = new Maze(rows, cols);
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
		Assert.Equal(rows * cols, reached.Count);
	}
}
