/*
 * A 4 by 4 sliding puzzle: fifteen numbered tiles with a gap in the bottom-right cell. The tiles
 * array is the logical board, and each tile's row and col are kept in step with it. coords holds
 * each cell's fixed screen position. Awake builds the solved board. Shortly afterwards,
 * ShuffleSliders scrambles the array with random legal moves and tweens each tile to its new cell.
 * isAnime blocks clicks until that has finished. A click then moves a tile into an adjacent gap,
 * and the game ends when the tiles read 1 to 15 in row-major order.
 */
using System;
using UnityEngine;

public class MiniGameSliders : ControllerMiniGame
{
	public Transform parent;
	public GameObject slidePrefab;
	
	private SlideSprite[,] tiles = new SlideSprite[4,4];
	private Vector2[,] coords = new Vector2[4,4];
	
	private bool isAnime = false;
	private float speed = 1.0f;
	
	void Awake()
	{
		// Cells are 127 apart from (-191,188). Cell (1,2) is at x -191+2*127 = 63 and y 188-127 =
		// 61.
		float x = -191; float y = 188;
		int count = 1;
		for (var i = 0; i < 4; i++)
		{
			for (var j = 0; j < 4; j++)
			{
				coords[i, j] = new Vector2(x, y);
				// The coordinate for cell (3,3) is stored before the break, so the gap cell has a
				// position without a tile.
				if (count == 16)
					break;
				GameObject tmp = GameObject.Instantiate(slidePrefab) as GameObject;
				tmp.transform.parent = parent;
				tmp.transform.localPosition = new Vector3(coords[i, j].x, coords[i, j].y, -1);
				tmp.name = "Slide_" + i + "_" + j;
				SlideSprite sprite = tmp.GetComponent<SlideSprite>();
				sprite.Init(i, j, count++);
				tiles[i, j] = sprite;
				tk2dButton button = tmp.GetComponent<tk2dButton>();
				button.ButtonDownEvent += OnTileClick;
				x += 127;
				
			}
			y -= 127;
			x = -191;
		}
		// Set here so clicks stay blocked until the shuffle animation has run.
		isAnime = true;
		Invoke("ShuffleSliders", 0.1f);
	}
	
	public void ShuffleSliders()
	{
		Shuffle(RND.Range(100, 1000));
		for (var i = 0; i < 4; i++)
		{
			for (var j = 0; j < 4; j++)
			{
				if (tiles[i, j] != null)
				{
					// Each tile gets the TweenPosition component that OnTileClick later fetches
					// and reuses.
					TweenPosition tween = tiles[i, j].gameObject.AddComponent<TweenPosition>();
					tween.from = tiles[i, j].transform.localPosition;
					tween.to = new Vector3(coords[i, j].x, coords[i, j].y, -1);
					tween.duration = 0.5f;
					tween.method = UITweener.Method.EaseInOut;
					
					tween.callWhenFinished = "OnAnimeFinish";
					tween.eventReceiver = gameObject;
				}
			}
		}
		// Clears the block slightly after the 0.5 second tweens should end.
		Invoke("AfterAnime", 0.55f);
	}
	
	public void AfterAnime()
	{
		isAnime = false;
	}
	
	public void OnTileClick(tk2dButton source)
	{
		if (isFinished)
			return;
		if (isAnime)
			return;
		
		SoundManager.PlayClick();
		
		SlideSprite sprite = source.gameObject.GetComponent<SlideSprite>();
		Vector3 position = sprite.transform.localPosition;
		int currRow = sprite.row;
		int currCol = sprite.col;
		
		
		// Works only after ShuffleSliders has added the tween, which the isAnime check ensures.
		TweenPosition tween = sprite.GetComponent<TweenPosition>();
		tween.Reset();
		tween.from = sprite.transform.localPosition;
		tween.duration = 0.25f;
		
		
		// The neighbors are tried in the order right, left, down, up. With a single gap, at most
		// one of them is empty. If none is, the tween replays to the tile's current position.
		if (sprite.col < 3 && tiles[currRow, currCol + 1] == null)
		{
			position.x = coords[currRow, currCol + 1].x;
			tiles[currRow, currCol] = null;
			tiles[currRow, currCol + 1] = sprite;
			sprite.col ++;
		
		}
		else if (sprite.col > 0 && tiles[currRow, currCol - 1] == null)
		{
			position.x = coords[currRow, currCol - 1].x;
			tiles[currRow, currCol] = null;
			tiles[currRow, currCol - 1] = sprite;
			sprite.col --;
		}
		else if (sprite.row < 3 && tiles[currRow + 1, currCol] == null)
		{
			position.y = coords[currRow + 1, currCol].y;
			tiles[currRow, currCol] = null;
			tiles[currRow + 1, currCol] = sprite;
			sprite.row ++;
		}
		else if (sprite.row > 0 && tiles[currRow - 1, currCol] == null)
		{
			position.y = coords[currRow - 1, currCol].y;
			tiles[currRow, currCol] = null;
			tiles[currRow - 1, currCol] = sprite;
			sprite.row --;
		}
		tween.to = position;
		tween.Play(true);
		
		if (CheckGameOver())
		{
			CompleteGame(1);
		}
	}
	
	private bool CheckGameOver()
	{
		int count = 1;
		for (var i = 0; i < 4; i++)
		{
			for (var j = 0; j < 4; j++)
			{
				// The gap counts as 16, so the board is solved only when it is in the last cell
				// and tiles 1 to 15 precede it in row-major order.
				int value = tiles[i,j] == null ? 16 : tiles[i, j].num;
				if (value != count++)
					return false;
			}
		}
		return true;
    }
	
	public void OnAnimeFinish()
	{
		isAnime = false;
	}
	
	/// <summary>
	/// Only changes the logical board and row/col. ShuffleSliders moves the objects afterwards.
	/// </summary>
	private void Shuffle(int moves)
	{
		// Reseeds Unity's global generator, so other Random users are affected too.
		UnityEngine.Random.seed = Environment.TickCount;
		while (moves > 0)
		{
			int index_i = 0;
			int index_j = 0;
			for (var i = 0; i < 4; i++)
			{
				for (var j = 0; j < 4; j++)
				{
					if (tiles[i, j] == null)
					{
						index_i = i;
						index_j = j;
						break;
					}
				}
			}
			int value = UnityEngine.Random.Range(0, 1000);
			// Picks a random neighbor of the gap. An index that leaves the board is reflected
			// inward, so -1 becomes 1 and 4 becomes 2.
			if (value < 500)
			{
				value = UnityEngine.Random.Range(0, 100);
				if (value < 50)
					index_i++;
				else
					index_i--;
				if (index_i < 0)
					index_i = 1;
				if (index_i > 3)
					index_i = 2;
			}
			else
			{
				value = UnityEngine.Random.Range(0, 100);
				if (value < 50)
					index_j++;
				else
					index_j--;
				if (index_j < 0)
					index_j = 1;
				if (index_j > 3)
					index_j = 2;
			}
			SlideSprite currSprite = tiles[index_i, index_j];
			if (currSprite == null)
			{
				continue;
			}

			// The only empty cell next to the chosen tile is the gap, so it moves into it.
			// Starting from the solved board with legal moves keeps the puzzle solvable.
			if (currSprite.col < 3 && tiles[index_i, index_j + 1] == null)
			{
				tiles[index_i, index_j] = null;
				tiles[index_i, index_j + 1] = currSprite;
				currSprite.col++;	moves--;
			}
			else if (currSprite.col > 0 && tiles[index_i, index_j - 1] == null)
			{
				tiles[index_i, index_j] = null;
				tiles[index_i, index_j - 1] = currSprite;
				currSprite.col--; moves--;
			}
			else if (currSprite.row < 3 && tiles[index_i + 1, index_j] == null)
			{
				tiles[index_i, index_j] = null;
				tiles[index_i + 1, index_j] = currSprite;
				currSprite.row++;	moves--;
			}
			else if (currSprite.row > 0 && tiles[index_i - 1, index_j] == null)
			{
				tiles[index_i, index_j] = null;
				tiles[index_i - 1, index_j] = currSprite;
				currSprite.row--;	moves--;
			}
		}
	}
}
