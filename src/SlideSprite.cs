/*
 * SlideSprite holds a puzzle tile's grid row, column and number and shows the number in its text
 * mesh. TileFifteen carries the same data as a plain class, with the number fixed after
 * construction.
 */
using UnityEngine;

public class SlideSprite : MonoBehaviour
{
	public tk2dTextMesh text;
	public GameObject sprite;
	
	public int row;
	public int col;
	public int num;
	
	bool isOn;
	
	public void Init(int row, int col, int n)
	{
		this.row = row;
		this.col = col;
		num = n;
		text.text = "" + num;
		text.Commit();
	}
}

public class TileFifteen
{
	bool isOn;
	
	public TileFifteen(int row, int col, int n)
	{
		this.row = row;
		this.col = col;
		this.num = n;
	}
	public int row { get; set; }
	public int col { get; set; }
	public GameObject sprite { get; set; }
	public int num { get; private set; }
}
