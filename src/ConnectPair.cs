/// <summary>
/// A grid cell (x1, y1), or a level's pair of end points (x1, y1) and (x2, y2).
/// </summary>
public class ConnectPair
{
	public int x1, y1, x2, y2;

	public ConnectPair(int x, int y)
	{
		x1 = x;
		y1 = y;
	}

	public ConnectPair(int x1, int y1, int x2, int y2)
	{
		this.x1 = x1;
		this.y1 = y1;
		this.x2 = x2;
		this.y2 = y2;
	}
}
