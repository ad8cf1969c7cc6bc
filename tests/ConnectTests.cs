/*
 * Tests the connect-the-colours game by dragging between grid cells and counting the path balls
 * each colour lays. Start loads the scene and reads the private level field to learn each pair's
 * end cells. Every test calls Start before it touches pairs or Along. Balls with main set are a
 * colour's fixed end balls; the others are path balls left by drags.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ConnectTests : SceneTest
{
	private ConnectPair[] pairs;

	/// <summary>Loads the scene and reads which level it dealt.</summary>
	private void Start()
	{
		Host.Start("MiniGameConnect");
		// The level field is private, so it is read by reflection; renaming it breaks every test
		// here.
		ConnectLevel level = (ConnectLevel)typeof(MiniGameConnect).GetField("level", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<MiniGameConnect>("Game"));
		pairs = level.pairs;
	}

	private static void Drag(int c1, int r1, int c2, int r2)
	{
		// Cell (c, r) maps to screen (60 + 80c, 746 − 80r), so row 0 is at the top: cell (2, 1) is
		// (220, 666).
		Host.Drag(60 + 80 * c1, 746 - 80 * r1, 60 + 80 * c2, 746 - 80 * r2);
	}

	private static ConnectBallSprite[] Balls(int index, bool main)
	{
		// index picks the colour and main picks end balls over path balls.
		return Engine.Scene.Select(o => o.GetComponent<ConnectBallSprite>()).Where(b => b != null && b.index == index && b.main == main).ToArray();
	}

	/// <summary>The first two pairs' first ends are neighbours in a column, and each path leaves along its row.</summary>
	private int Along { get { return pairs[0].x2 > pairs[0].x1 ? 1 : -1; } }

	[Fact]
	public void DragsAlongEachRowAndColumnSolveTheLevel()
	{
		Start();
		for (int i = 0; i < pairs.Length; i++)
		{
			// Both end balls of a colour share one sprite, and each colour's sprite differs from
			// the rest.
			Assert.Single(Balls(i, true).Select(b => b.GetComponent<tk2dSprite>().spriteName).Distinct());
		}
		Assert.Equal(pairs.Length, Engine.Scene.Select(o => o.GetComponent<ConnectBallSprite>()).Where(b => b != null).Select(b => b.GetComponent<tk2dSprite>().spriteName).Distinct().Count());

		foreach (ConnectPair p in pairs)
		{
			// Each pair is joined by an L: along its first end's row to the second end's column,
			// then along that column.
			Drag(p.x1, p.y1, p.x2, p.y1);
			Drag(p.x2, p.y1, p.x2, p.y2);
		}
		// Pair 0's path balls carry connectors; the first of them is turned 90 degrees on z and
		// fully opaque.
		GameObject sideways = Balls(0, false)[0].connector;
		Assert.Equal(90f, sideways.transform.eulerAngles.z);
		Assert.Equal(1f, sideways.GetComponent<tk2dSprite>().color.a);
		Engine.Run(1.2f);
		AssertComplete("Solved!");
	}

	[Fact]
	public void DraggingAcrossAnotherPathCutsThatPath()
	{
		Start();
		ConnectPair a = pairs[0], b = pairs[1];
		// Pair 1's two-cell drag lays two path balls. Pair 0's second drag then runs down the
		// column through pair 1's path, clearing it and leaving pair 0 with three.
		Drag(b.x1, b.y1, b.x1 + 2 * Along, b.y1);
		Assert.Equal(2, Balls(1, false).Length);
		Drag(a.x1, a.y1, a.x1 + 2 * Along, a.y1);
		Drag(a.x1 + 2 * Along, a.y1, b.x1 + 2 * Along, b.y1);
		Assert.Empty(Balls(1, false));
		Assert.Equal(3, Balls(0, false).Length);
	}

	[Fact]
	public void AnotherColoursEndBallEndsTheDragAndKeepsEveryPath()
	{
		Start();
		ConnectPair a = pairs[0], b = pairs[1];
		Drag(b.x1, b.y1, b.x1 + 2 * Along, b.y1);
		// Dropping pair 0's drag on pair 2's end ball ends it with no path for pair 0, and pair 1
		// keeps its two balls.
		Drag(a.x1, a.y1, pairs[2].x1, pairs[2].y1);
		Assert.Equal(2, Balls(1, false).Length);
		Assert.Empty(Balls(0, false));
	}

	[Fact]
	public void AnEndBallRestartsItsPathAndAPathBallCutsItBack()
	{
		Start();
		ConnectPair a = pairs[0], b = pairs[1];
		Drag(a.x1, a.y1, a.x1 + 3 * Along, a.y1);
		Assert.Equal(3, Balls(0, false).Length);
		// Starting again from the end ball with a one-cell drag replaces the three-ball path with
		// a single ball.
		Drag(a.x1, a.y1, a.x1 + Along, a.y1);
		Assert.Single(Balls(0, false));

		Drag(a.x1, a.y1, a.x1 + 3 * Along, a.y1);
		Drag(a.x1 + Along, a.y1, b.x1 + Along, b.y1);
		// Starting on pair 0's second path ball cuts the path back there, and the drag turns to
		// pair 1's row. Sorting by y times the step towards b puts a's row before b's whichever
		// way the rows run.
		Assert.Equal(new[] { a.y1, b.y1 }, Balls(0, false).Select(x => x.pair.y1).OrderBy(y => y * (b.y1 - a.y1)).ToArray());
	}
}
