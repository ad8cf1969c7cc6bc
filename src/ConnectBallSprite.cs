using UnityEngine;

/// <summary>
/// A ball on the Connect Me grid: an end ball (main) of a colour's pair, or a ball of its path. Its
/// colour is its index, shown as the sprite.
/// </summary>
public class ConnectBallSprite : MonoBehaviour
{
	public int index;
	public ConnectPair pair;
	public ConnectPath way;
	public bool main;

	/// <summary>
	/// Links this ball to the one before it on its path.
	/// </summary>
	public GameObject connector;

	public void InitAsMain(int index, ConnectPair cell)
	{
		main = true;
		this.index = index;
		pair = cell;
		Paint();
	}

	public void Init(int index, ConnectPair cell, MiniGameConnect game)
	{
		this.index = index;
		pair = cell;
		Paint();
	}

	private void Paint()
	{
		GetComponent<tk2dSprite>().SetSprite((main ? "ball_" : "ball_small_") + index);
	}
}
