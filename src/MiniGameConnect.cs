/*
 * Runs a 7 by 7 puzzle in which each level pair of main balls must be joined by a path drawn by
 * touch. CellAt turns touch positions into cells. StartPath picks the ball under the finger,
 * GoPath extends or cuts paths as the finger enters an adjacent cell, and FinishPath ends the
 * drag, completing the game once every path is marked completed. The fields ball, pair and way
 * hold the drag in progress and are nulled to end it, while balls maps each cell to the sprite on
 * it.
 */
using System;
using UnityEngine;


// Mini-game where pairs of balls are connected by paths on a grid.
public class MiniGameConnect : ControllerMiniGame
{
	// Public references.
	public Transform parent;
	public GameObject ballPrefab, ballSmallPrefab, connectPrefab;

	// Private.
	private ConnectLevel level;
	private ConnectPair   pair;
	private ConnectBallSprite ball;
	private ConnectPath   way;
	private ConnectPath[] ways;

	/// <summary>
	/// Start fills one ConnectPair per cell, so cells can be compared by reference, as GoPath does
	/// with current != pair.
	/// </summary>
	private ConnectPair[,]        cells = new ConnectPair[7,7];
	private ConnectBallSprite[,] balls = new ConnectBallSprite[7,7];

	/// <summary>
	/// Manhattan distance on x1 and y1 only; a result of 1 means the cells share a side, so
	/// diagonal steps (distance 2) are ignored.
	/// </summary>
	private int Distance(ConnectPair p1, ConnectPair p2)
	{
		return Mathf.Abs(p1.x1 - p2.x1) + Mathf.Abs(p1.y1 - p2.y1);
	}

	/// <summary>
	/// Returns the midpoint of two cells in parent space, with cell (0,0) at (-240, 240), 80 units
	/// per cell and y decreasing down the grid; cells (0,0) and (1,0) give (-200, 240).
	/// </summary>
	private Vector3 Center(ConnectPair p1, ConnectPair p2)
	{
		return new Vector3
		{
			x = -240.0f + ((p1.x1 + p2.x1) / 2.0f) * 80.0f,
			y =  240.0f - ((p1.y1 + p2.y1) / 2.0f) * 80.0f,
			z = -1.0f,
		};
	}

	public void StartPath(Vector2 point)
	{
		if (isFinished) return;

		// If no ball is on the touched cell, ball stays null and GoPath does nothing until the
		// next touch down.
		pair = cells[(int)point.x, (int)point.y];
		ball = balls[(int)point.x, (int)point.y];

		if (ball != null)
		{
			way = ball.way;
			way.StartMove(ball);
		}
	}

	public void GoPath(Vector2 point)
	{
		if (isFinished) return;

		var current = cells[(int)point.x, (int)point.y];
		// Moves that stay in the same cell or jump more than one cell are skipped; pair advances
		// only when the path grows.
		if (ball != null && current != pair)
		{
			if (Distance(current, pair) == 1)
			{
				var newball = balls[current.x1, current.y1];
				if (newball == null)
				{
					// create new ball and connector
					var newobj = (GameObject)Instantiate(ballSmallPrefab);
					newobj.transform.parent = parent;
					newobj.transform.localPosition = new Vector3(-240 + current.x1 * 80, 240 - current.y1 * 80, -2);
					newobj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					newball = newobj.GetComponent<ConnectBallSprite>();

					// The connector is placed at the midpoint in parent space, then reparented to
					// the new ball; Unity keeps its world position on reparenting, and it is
					// destroyed along with that ball.
					var newConnector = (GameObject)Instantiate(connectPrefab);
					newConnector.transform.parent = parent;
					newConnector.transform.localPosition = Center(current, pair);
					newConnector.transform.parent = newball.transform;
					// A different x means a horizontal step, so the connector is turned 90
					// degrees; vertical steps keep it as created.
					if (current.x1 != pair.x1)
					{
						newConnector.transform.eulerAngles = new Vector3(0.0f, 0.0f, 90);
					}
					// The connector fades in from alpha 0 to 1 over 0.25 seconds.
					TweenAlpha.Set(newConnector, 0.0f);
					var newta = TweenAlpha.Create(newConnector);
					newta.fromAlpha = 0.0f;
					newta.toAlpha = 1.0f;
					newta.duration = 0.250f;
					newta.Play();

					newball.connector = newConnector;
					newball.Init(ball.index, current, this);
					balls[current.x1, current.y1] = newball;
					way.Go(newball);
					ball = newball;
					pair = current;
				} else
				{
					// The cell belongs to another path: that path's main ball stops the drag,
					// while a small ball is taken over after its path is cleared.
					if (newball.way != ball.way)
					{
						if (newball.main)
						{
							// rollback
							ball = null;
							pair = null;
							way = null;
						} else
						{
							// remove ways before
							newball.way.Clear();

							// create new ball and connector
							var newobj = (GameObject)Instantiate(ballSmallPrefab);
							newobj.transform.parent = parent;
							newobj.transform.localPosition = new Vector3(-240 + current.x1 * 80, 240 - current.y1 * 80, -2);
					        newobj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
							newball = newobj.GetComponent<ConnectBallSprite>();

							var newConnector = (GameObject)Instantiate(connectPrefab);
							newConnector.transform.parent = parent;
							newConnector.transform.localPosition = Center(current, pair);
							newConnector.transform.parent = newball.transform;
							if (current.x1 != pair.x1)
							{
								newConnector.transform.eulerAngles = new Vector3(0.0f, 0.0f, 90);
							}
							TweenAlpha.Set(newConnector, 0.0f);
							var newta = TweenAlpha.Create(newConnector);
							newta.fromAlpha = 0.0f;
							newta.toAlpha = 1.0f;
							newta.duration = 0.250f;
							newta.Play();

							newball.connector = newConnector;
							newball.Init(ball.index, current, this);
							balls[current.x1, current.y1] = newball;
							way.Go(newball);
							ball = newball;
							pair = current;
						}
					} else
					{
						// Reaching a main ball of this way that is not yet on it links the ball,
						// marks the way completed and ends the drag.
						if (newball.main && !way.Contains(newball))
						{
							// create new ball and connector
							var newConnector = (GameObject)Instantiate(connectPrefab);
							newConnector.transform.parent = parent;
							newConnector.transform.localPosition = Center(current, pair);
							newConnector.transform.parent = newball.transform;
							if (current.x1 != pair.x1)
							{
								newConnector.transform.eulerAngles = new Vector3(0.0f, 0.0f, 90);
							}
							TweenAlpha.Set(newConnector, 0.0f);
							var newta = TweenAlpha.Create(newConnector);
							newta.fromAlpha = 0.0f;
							newta.toAlpha = 1.0f;
							newta.duration = 0.250f;
							newta.Play();

							newball.connector = newConnector;
							newball.Init(ball.index, current, this);
							balls[current.x1, current.y1] = newball;
							way.Go(newball);
							way.completed = true;
							
							ball = null;
							pair = null;
							way = null;
						} else
						{
							// remove ways before
							way.Clear();
							// Any other ball of the same way, such as its starting main ball,
							// clears the way and ends the drag.
							ball = null;
							pair = null;
							way = null;
						}
					}
				}
			}
		}
	}

	public void FinishPath(Vector2 point)
	{
		if (isFinished) return;
		
		ball = null;
		pair = null;
		way = null;

		// A single incomplete way is enough to return; CompleteGame(1) shows the "Solved!" text
		// from the base controller.
		for (int i = 0; i < ways.Length; i++) if (!ways[i].completed) return;

		CompleteGame(1);
	}

	/// <summary>
	/// A small ball is removed from the grid and destroyed, while a main ball keeps its place and
	/// only loses its connector. Destroy(ball.gameObject) resolves to Unity's Object.Destroy,
	/// because a GameObject is not a ConnectBallSprite.
	/// </summary>
	public void Destroy(ConnectBallSprite ball)
	{
		if (!ball.main)
		{
			balls[ball.pair.x1, ball.pair.y1] = null;
			Destroy(ball.gameObject);
		} else
		{
			if (ball.connector != null)
			{
				Destroy(ball.connector.gameObject);
				ball.connector = null;
			}
		}
	}

	// Use this for initialization
	private void Start()
	{
		// A level is drawn at random; each of its pairs gets a ConnectPath with index i and two
		// main balls at (x1, y1) and (x2, y2), placed at z -5 where small balls use -2.
		level = ConnectLevel.GetRandomLevel();
		for (int i = 0; i < 7; i++)
			for (int j = 0; j < 7; j++)
				cells[i, j] = new ConnectPair(i, j);

		ways = new ConnectPath[level.Count];
		for (int i = 0; i < level.Count; i++)
		{
			ways[i] = new ConnectPath(i, this);
			var pair = level.pairs[i];
			ConnectBallSprite ball, ball2;
			{
				// Create a ball.
				var newob = (GameObject)Instantiate(ballPrefab);
				newob.transform.parent = parent;
				newob.transform.localPosition = new Vector3(-240 + pair.x1 * 80, 240 - pair.y1 * 80, -5);
				ball = newob.GetComponent<ConnectBallSprite>();
				ball.InitAsMain(i, new ConnectPair(pair.x1, pair.y1));
				balls[pair.x1, pair.y1] = ball;
			}
			{
				// Create a ball.
				var newob = (GameObject)Instantiate(ballPrefab);
				newob.transform.parent = parent;
				newob.transform.localPosition = new Vector3(-240 + pair.x2 * 80, 240 - pair.y2 * 80, -5);
				ball2 = newob.GetComponent<ConnectBallSprite>();
				ball2.InitAsMain(i, new ConnectPair(pair.x2, pair.y2));
				balls[pair.x2, pair.y2] = ball2;
			}
			ways[i].Init(ball, ball2);
		}
	}

	/// <summary>
	/// Maps a touch to a grid cell, clamped to 0 to 6: x is offset, divided by the parent's x
	/// scale, offset again and split into 80-unit cells, and y counts rows down from 7. With scale
	/// 1, x = 300 gives 280 and column 3, and y = 506 gives 280 and row (int)(7 - 3.5) = 3.
	/// </summary>
	private Vector2 CellAt(Vector3 position)
	{
		position.x -= 300.0f;
		position.x /= parent.localScale.x;
		position.x += 280.0f;		
		position.y -= 226.0f;
		return new Vector2
		{
				x = Mathf.Min(6, Mathf.Max((int)(position.x / 80), 0)),
				y = Mathf.Min(6, Mathf.Max((int)(7.0f - position.y / 80), 0)),
		};
	}

	// A touch/click has started.
	private void OnTouchDown(Vector3 position)
	{
		StartPath(CellAt(position));
	}

	// A touch/click has moved.
	private void OnTouchMove(Vector3 position)
	{
		GoPath(CellAt(position));
	}

	// A touch/click has finished.
	private void OnTouchUp(Vector3 position)
	{
		FinishPath(CellAt(position));
	}
}
