/*
 * Builds a maze from the bit flags in each Maze cell by placing one wall object per set flag. It
 * then puts a ball and a star one cell in from opposite corners. After setup, FixedUpdate moves
 * the ball by turning the device's tilt into the global Physics.gravity. The ball's Rigidbody is
 * cached in Start, so FixedUpdate does nothing to it until Start has run.
 */
using System;
using UnityEngine;

public class MiniGameMazes : ControllerMiniGame
{
	public GameObject mazeLeftPrefab;
	public GameObject mazeTopPrefab;
	public GameObject mazeBallPrefab;
	public GameObject mazeStarPrefab;
	public Transform parent;
	private Maze maze;
	private Rigidbody rigidbody;
	/// <summary>
	/// Row i of the maze maps to local x and column j maps to local y, so the height count sets the
	/// x extent and the width count sets the y extent.
	/// </summary>
	private int mazeWidth = 21;
	private int mazeHeight = 15;
	private int CELLSIZE = 40;
	
	void Start ()
	{
		maze = new Maze(mazeWidth, mazeHeight);
		for (int i = 0; i < mazeHeight; i++)
		{
			for (int j = 0; j < mazeWidth; j++)
			{
				// A cell can have several flags set, so each of the four checks below is
				// independent and may add its own wall.
				int cell = maze.maze[i,j];
				if ((cell & Maze.UP) != 0)
				{
					GameObject tmp = GameObject.Instantiate(mazeLeftPrefab) as GameObject;
					tmp.transform.parent = parent;
					// UP and DOWN both use the left-wall prefab, offset a quarter and three
					// quarters of a cell along the second axis. With CELLSIZE 40, cell (2,3) puts
					// them at (100,130) and (100,150).
					tmp.transform.localPosition = new Vector3(i*CELLSIZE + CELLSIZE/2, j*CELLSIZE + CELLSIZE/4, -15);
				}
				if ((cell & Maze.DOWN) != 0)
				{
					GameObject tmp = GameObject.Instantiate(mazeLeftPrefab) as GameObject;
					tmp.transform.parent = parent;
					tmp.transform.localPosition = new Vector3(i*CELLSIZE + CELLSIZE/2, j*CELLSIZE + CELLSIZE*3/4, -15);
				}
				if ((cell & Maze.RIGHT) != 0)
				{
					GameObject tmp = GameObject.Instantiate(mazeTopPrefab) as GameObject;
					tmp.transform.parent = parent;
					
					// RIGHT and LEFT use the top-wall prefab, offset along the first axis instead:
					// cell (2,3) gives x 110 for RIGHT and 90 for LEFT.
					tmp.transform.localPosition = new Vector3(i*CELLSIZE + CELLSIZE*3/4, j*CELLSIZE + CELLSIZE/2, -15);
				}
				if ((cell & Maze.LEFT) != 0)
				{
					GameObject tmp = GameObject.Instantiate(mazeTopPrefab) as GameObject;
					tmp.transform.parent = parent;
					tmp.transform.localPosition = new Vector3(i*CELLSIZE + CELLSIZE/4, j*CELLSIZE + CELLSIZE/2, -15);
				}
			}
		}
		
		GameObject ball = GameObject.Instantiate(mazeBallPrefab) as GameObject;
		ball.transform.parent = parent;
		
		GameObject mazeStar = GameObject.Instantiate(mazeStarPrefab) as GameObject;
		mazeStar.transform.parent = parent;
		// A fixed name replaces the "(Clone)" suffix that Instantiate adds.
		mazeStar.name = "MazeStar";
		
		// In every branch the ball and star sit in diagonally opposite corners. Variation 1 puts
		// the ball at (40,40) and the star at (15*40-40, 21*40-40) = (560,800).
		int variation = RND.Range(1, 4);
		if (variation == 1)
		{
			ball.transform.localPosition = new Vector3(CELLSIZE, CELLSIZE, -12.5f);
			mazeStar.transform.localPosition = new Vector3(mazeHeight*CELLSIZE - CELLSIZE, mazeWidth*CELLSIZE - CELLSIZE, -12.5f);
		}
		else if (variation == 2)
		{
			ball.transform.localPosition = new Vector3(CELLSIZE, mazeWidth*CELLSIZE - CELLSIZE, -12.5f);
			mazeStar.transform.localPosition = new Vector3(mazeHeight*CELLSIZE - CELLSIZE, CELLSIZE, -12.5f);
		}
		else if (variation == 3)
		{
			ball.transform.localPosition = new Vector3(mazeHeight*CELLSIZE - CELLSIZE, mazeWidth*CELLSIZE - CELLSIZE, -12.5f);
			// Unlike the other placements, this star uses a z of -1 rather than -12.5.
			mazeStar.transform.localPosition = new Vector3(CELLSIZE, CELLSIZE, -1);
		}
		else if (variation == 4)
		{
			ball.transform.localPosition = new Vector3(mazeHeight*CELLSIZE - CELLSIZE, CELLSIZE, -12.5f);
			mazeStar.transform.localPosition = new Vector3(CELLSIZE, mazeWidth*CELLSIZE - CELLSIZE, -12.5f);
		}
		
		// The ball's BallSprite gets a back-reference to this controller.
		BallSprite ballSprite = ball.GetComponent<BallSprite>();
		ballSprite.miniGame = this;
		rigidbody = ball.GetComponent<Rigidbody>();
	}
	
	void FixedUpdate()
	{
		// The tilt is normalized, so gravity always has magnitude 2000 whatever the tilt angle;
		// only its direction follows the device. z is negated to match the scene's depth axis.
		Vector3 dir = Input.acceleration;
		dir = dir.normalized;
		dir.z *= -1;
		// Physics.gravity is global, so pausing zeroes it for every rigidbody in the scene.
		if (isPaused)
			Physics.gravity = Vector3.zero;
		else
			Physics.gravity = 2000 * dir;
		
		// A sleeping body ignores a changed gravity, so the ball is woken every step to respond to
		// new tilt.
		if (rigidbody != null && rigidbody.IsSleeping())
			rigidbody.WakeUp();
	}
}
