/// <summary>
/// A Four in a Row opponent: picks a column for the player to move on a SimpleBoard.
/// </summary>
public abstract class Player
{
	public abstract void setMove(int col);

	public abstract int getType();

	public abstract int go(SimpleBoard b);
}
