using UnityEngine;

/// <summary>
/// A block on the board: follows a drag along its own axis within the cells free around it, and on
/// release snaps to the nearest cell and hands the move to the puzzle.
/// </summary>
public class UnblockSprite : MonoBehaviour
{
	public const float CELL = 100f;

	public MiniGameUnblock scene;
	public UnblockPuzzle puzzle;

	private UnblockShape shape;
	private Vector3 downPosition;
	private int min;
	private int max;

	/// <summary>
	/// Setting the shape places and sizes the sprite on its cells.
	/// </summary>
	public UnblockShape Shape
	{
		get { return shape; }
		set
		{
			shape = value;
			tk2dSprite sprite = GetComponent<tk2dSprite>();
			sprite.SetSprite(shape.key ? "block_key" : "block_" + shape.length);
			sprite.scale = new Vector3(Width() / CELL, Height() / CELL, 1f);
			Place(0f);
		}
	}

	private float Width()
	{
		return shape.horizontal ? shape.length * CELL : CELL;
	}

	private float Height()
	{
		return shape.horizontal ? CELL : shape.length * CELL;
	}

	/// <summary>
	/// Puts the sprite on its cells, moved offset units along its axis (rows count downwards).
	/// </summary>
	private void Place(float offset)
	{
		float x = -UnblockPuzzle.SIZE * CELL / 2 + shape.column * CELL + Width() / 2;
		float y = UnblockPuzzle.SIZE * CELL / 2 - shape.row * CELL - Height() / 2;
		if (shape.horizontal)
			x += offset;
		else
			y -= offset;
		transform.localPosition = new Vector3(x, y, -1f);
	}

	/// <summary>
	/// Whether the world point lies on the block.
	/// </summary>
	public bool Contains(Vector3 position)
	{
		Vector3 center = transform.position;
		return Mathf.Abs(position.x - center.x) < Width() / 2 && Mathf.Abs(position.y - center.y) < Height() / 2;
	}

	public void OnTouchDown(Vector3 position)
	{
		downPosition = position;
		puzzle.FreeRange(shape, out min, out max);
	}

	public void OnTouchMove(Vector3 position)
	{
		Place(Offset(position));
	}

	public void OnTouchUp(Vector3 position)
	{
		int first = shape.horizontal ? shape.column : shape.row;
		puzzle.Move(shape, first + Mathf.RoundToInt(Offset(position) / CELL));
		Place(0f);
	}

	/// <summary>
	/// How far the drag has moved the block along its axis, kept within the free cells.
	/// </summary>
	private float Offset(Vector3 position)
	{
		float moved = shape.horizontal ? position.x - downPosition.x : downPosition.y - position.y;
		int first = shape.horizontal ? shape.column : shape.row;
		return Mathf.Max((min - first) * CELL, Mathf.Min(moved, (max - first) * CELL));
	}
}
