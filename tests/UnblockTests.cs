/*
 * Drives the sliding-block scene through drags measured in cells and checks block positions after
 * each. Tests cover solving, snapping, edge and neighbour stops, axis limits and input blocked by
 * a dialog.
 */
using UnityEngine;
using Xunit;

public class UnblockTests : SceneTest
{
	/// <summary>Drags from cell (column, row) by the given cells across and down.</summary>
	private static void Drag(int col, int row, float across, float down)
	{
		// Cells are 100 pixels apart with rows going down: Drag(2, 1, 0, 2) goes from (334, 662)
		// to (334, 462).
		Host.Drag(134 + 100 * col, 762 - 100 * row, 134 + 100 * (col + across), 762 - 100 * (row + down));
	}

	private static Vector3 At(string block)
	{
		return Engine.Find(block).transform.localPosition;
	}

	[Fact]
	public void FourDragsSolveTheFirstLevelAndTheNextStartShowsTheNext()
	{
		Host.Start("MiniGameUnblock");
		Assert.Equal("block_key", Get<tk2dSprite>("Block_1").spriteName);
		Drag(2, 1, 0, 2);
		Drag(3, 5, -2, 0);
		Drag(4, 0, 0, 3);
		Drag(0, 2, 4, 0);
		Engine.Run(1.2f);
		// After the four drags the key block rests at x = 200.
		Assert.Equal(new Vector3(200, 50, -1), At("Block_1"));
		AssertComplete("Solved!");

		Drag(4, 2, -4, 0);
		// Once solved, further drags leave the key block in place.
		Assert.Equal(new Vector3(200, 50, -1), At("Block_1"));

		Host.Send("Game", "OnCompleteRestart");
		Engine.Run(1f);
		Assert.Equal(new Vector3(-100, 50, -1), At("Block_1"));
	}

	[Fact]
	public void ABlockStopsAtItsNeighbourAndAtTheEdgeAndSnapsToACell()
	{
		Host.Start("MiniGameUnblock");
		Drag(1, 0, 3, 0);
		Assert.Equal(new Vector3(0, 250, -1), At("Block_4"));
		Drag(2, 0, -3, 0);
		Assert.Equal(new Vector3(-200, 250, -1), At("Block_4"));
		// A drag of 1.4 cells snaps to one cell: x goes from 150 to 50.
		Drag(3, 5, -1.4f, 0);
		Assert.Equal(new Vector3(50, -250, -1), At("Block_5"));
	}

	[Fact]
	public void ABlockDoesNotMoveAcrossItsAxisNorWhileADialogIsUp()
	{
		Host.Start("MiniGameUnblock");
		Drag(3, 5, 0, -2);
		Assert.Equal(new Vector3(150, -250, -1), At("Block_5"));
		Drag(2, 1, 2, 0);
		Assert.Equal(new Vector3(-50, 100, -1), At("Block_2"));

		// While the dialog opened by OnSkipClick is up, the drag moves nothing.
		Host.Send("Game", "OnSkipClick");
		Drag(3, 5, -2, 0);
		Assert.Equal(new Vector3(150, -250, -1), At("Block_5"));
	}
}
