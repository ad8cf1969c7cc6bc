/// <summary>
/// A 7 by 7 Connect Me level: the end points of each colour's pair. Every level is solvable with
/// paths that don't cross: from the first end along its row, then along the column of the second.
/// </summary>
public class ConnectLevel
{
	public ConnectPair[] pairs;

	public int Count
	{
		get { return pairs.Length; }
	}

	public ConnectLevel(params ConnectPair[] pairs)
	{
		this.pairs = pairs;
	}

	private static readonly ConnectLevel[] LEVELS =
	{
		new ConnectLevel(new ConnectPair(0, 0, 6, 3), new ConnectPair(0, 1, 5, 4), new ConnectPair(0, 2, 4, 5), new ConnectPair(0, 3, 3, 6), new ConnectPair(4, 6, 6, 4)),
		new ConnectLevel(new ConnectPair(6, 0, 0, 3), new ConnectPair(6, 1, 1, 4), new ConnectPair(6, 2, 2, 5), new ConnectPair(6, 3, 3, 6), new ConnectPair(2, 6, 0, 4)),
		new ConnectLevel(new ConnectPair(0, 6, 6, 3), new ConnectPair(0, 5, 5, 2), new ConnectPair(0, 4, 4, 1), new ConnectPair(0, 3, 3, 0), new ConnectPair(4, 0, 6, 2)),
	};

	public static ConnectLevel GetRandomLevel()
	{
		return LEVELS[RND.Range(0, LEVELS.Length)];
	}
}
