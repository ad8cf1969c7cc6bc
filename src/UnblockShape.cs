/// <summary>
/// One block of the Unblock It board: its first cell, length and axis; the key block is the one
/// that has to leave through the exit.
/// </summary>
public class UnblockShape
{
	public int column;
	public int row;
	public int length;
	public bool horizontal;
	public bool key;

	public UnblockShape(int column, int row, int length, bool horizontal, bool key)
	{
		this.column = column;
		this.row = row;
		this.length = length;
		this.horizontal = horizontal;
		this.key = key;
	}
}
