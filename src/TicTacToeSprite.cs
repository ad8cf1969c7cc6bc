/*
 * Shows one tic-tac-toe cell at board position (i, j). The cell stays hidden until SetValue draws
 * "x" for 1 or "0" for any other value, and a touch-down forwards the cell to game.onMove only
 * while it is unmarked.
 */
using UnityEngine;

public class TicTacToeSprite : MonoBehaviour
{
    public int i;
    public int j;

    public MiniGameTicTacToe game;

	private bool touched;

	private tk2dSprite sprite;
	private MeshRenderer renderer;

	/// <summary>
	/// Components are fetched in Awake so that Start and SetValue can use them.
	/// </summary>
	private void Awake()
	{
		sprite = gameObject.GetComponent<tk2dSprite>();
		renderer = gameObject.GetComponent<MeshRenderer>();
	}

    // Use this for initialization
    void Start()
    {
        renderer.enabled = false;
    }

    #region Events
    public void OnTouchDown(Vector3 position)
    {
		if(!touched)
        	game.onMove(i, j);
    }

    public void OnTouchMove(Vector3 position)
    {
    }

    public void OnTouchUp(Vector3 position)
    {
    }
    #endregion

	public void SetValue(int v)
	{
		touched = true;
		
		if(v == 1)
		{
			sprite.SetSprite("x");
		}
		else
			sprite.SetSprite("0");
			
		renderer.enabled = true;
	}
}
