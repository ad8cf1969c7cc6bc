using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The 6 by 6 Unblock It board of the stored level. Columns count from the left and rows from the
/// top; the exit is at the right end of the key block's row.
/// </summary>
public class UnblockPuzzle
{
	public const int SIZE = 6;

	private const string LEVEL = "unblock_level";

	/// <summary>
	/// Each shape is column, row, length, horizontal (1) or vertical (0), key (1) or not (0). Every
	/// level is solvable.
	/// </summary>
	private static readonly int[][][] LEVELS =
	{
		new[] { new[] { 0, 2, 2, 1, 1 }, new[] { 2, 1, 2, 0, 0 }, new[] { 4, 0, 3, 0, 0 }, new[] { 1, 0, 2, 1, 0 }, new[] { 3, 5, 3, 1, 0 } },
		new[] { new[] { 1, 2, 2, 1, 1 }, new[] { 0, 0, 3, 0, 0 }, new[] { 3, 0, 2, 1, 0 }, new[] { 3, 1, 3, 0, 0 }, new[] { 4, 3, 2, 0, 0 }, new[] { 0, 4, 3, 1, 0 }, new[] { 5, 0, 2, 0, 0 }, new[] { 2, 5, 2, 1, 0 } },
		new[] { new[] { 0, 2, 2, 1, 1 }, new[] { 2, 0, 3, 0, 0 }, new[] { 3, 1, 2, 0, 0 }, new[] { 0, 0, 2, 1, 0 }, new[] { 3, 3, 3, 1, 0 }, new[] { 5, 0, 3, 0, 0 }, new[] { 0, 3, 2, 0, 0 }, new[] { 1, 5, 2, 1, 0 }, new[] { 4, 4, 2, 0, 0 } },
		new[] { new[] { 0, 2, 2, 1, 1 }, new[] { 2, 1, 3, 0, 0 }, new[] { 3, 0, 2, 1, 0 }, new[] { 4, 1, 2, 0, 0 }, new[] { 5, 0, 3, 0, 0 }, new[] { 0, 4, 3, 1, 0 }, new[] { 3, 3, 2, 1, 0 }, new[] { 2, 5, 3, 1, 0 } },
	};

	public List<UnblockShape> mShapes;

	private MiniGameUnblock scene;
	private int level;

	public UnblockPuzzle(MiniGameUnblock scene)
	{
		this.scene = scene;
	}

	public void build()
	{
		level = PlayerPrefs.GetInt(LEVEL, 0) % LEVELS.Length;
		mShapes = new List<UnblockShape>();
		foreach (int[] s in LEVELS[level])
		{
			mShapes.Add(new UnblockShape(s[0], s[1], s[2], s[3] == 1, s[4] == 1));
		}
	}

	/// <summary>
	/// Stores the next level for the next start.
	/// </summary>
	public void gameOver()
	{
		PlayerPrefs.SetInt(LEVEL, (level + 1) % LEVELS.Length);
	}

	/// <summary>
	/// The first cells along the shape's axis between which it can slide over free cells.
	/// </summary>
	public void FreeRange(UnblockShape shape, out int min, out int max)
	{
		int first = shape.horizontal ? shape.column : shape.row;
		min = first;
		while (min > 0 && IsFree(shape, min - 1))
		{
			min--;
		}
		max = first;
		while (max + shape.length < SIZE && IsFree(shape, max + shape.length))
		{
			max++;
		}
	}

	/// <summary>
	/// Moves the shape's first cell to first, within its free range; the key block at the exit
	/// ends the game.
	/// </summary>
	public void Move(UnblockShape shape, int first)
	{
		if (shape.horizontal)
			shape.column = first;
		else
			shape.row = first;

		if (shape.key && shape.column + shape.length == SIZE)
		{
			gameOver();
			scene.CompleteGame(1);
		}
	}

	/// <summary>
	/// Whether no other shape covers the cell at position along the shape's own line.
	/// </summary>
	private bool IsFree(UnblockShape shape, int position)
	{
		int col = shape.horizontal ? position : shape.column;
		int row = shape.horizontal ? shape.row : position;
		foreach (UnblockShape other in mShapes)
		{
			if (other == shape) continue;
			for (int k = 0; k < other.length; k++)
			{
				if ((other.horizontal ? other.column + k : other.column) == col && (other.horizontal ? other.row : other.row + k) == row)
					return false;
			}
		}
		return true;
	}
}
