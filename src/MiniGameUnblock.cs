/*
 * Builds an unblock puzzle board and routes touch input to its blocks. Start creates the
 * UnblockPuzzle and builds it. It then instantiates one prefab per entry in puzzle.mShapes and
 * gives each sprite the scene, the puzzle and its shape. A touch-down picks the first sprite that
 * contains the point, and later move and up events go only to that sprite until the next
 * touch-down.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class MiniGameUnblock : ControllerMiniGame
{
    public Transform parent;
    public GameObject blockPrefab;

    public UnblockPuzzle puzzle;

    List<UnblockSprite> sprites;
    UnblockSprite touchedSprite;

    public bool isAnime;

	// Use this for initialization
	void Start () {
        sprites = new List<UnblockSprite>();

        puzzle = new UnblockPuzzle(this);
        puzzle.build();

        int i = 1;
        foreach (var shape in puzzle.mShapes)
        {
            var obj = (GameObject)Instantiate(blockPrefab);
            obj.transform.parent = parent;
			obj.name = "Block_"+i;
			i++;
            var sprite = obj.GetComponent<UnblockSprite>();
			sprite.scene = this;
            sprite.puzzle = puzzle;
            sprite.Shape = shape;
            sprites.Add(sprite);
        }
	}

    #region Events
    private void OnTouchDown(Vector3 position)
    {
        // Cleared before the finished and paused checks, so moves and releases that follow a
        // rejected press reach no sprite.
        touchedSprite = null;

		if(isFinished) return;
		
        if(isPaused) return;

        foreach (var sprite in sprites)
        {
            // Sprites are tested in creation order, so where blocks overlap the earlier one takes
            // the touch.
            if(sprite.Contains(position))
            {
                touchedSprite = sprite;
                touchedSprite.OnTouchDown(position);
				return;
            }
        }
    }

    public void OnSkipOk()
    {
        puzzle.gameOver();
        SoundManager.PlayClick();
        if (isPaused)
        {
            this.dialogSkip.Hide();
			dialogLoading.target = this.gameObject;
			dialogLoading.message = "LoadBack";
			dialogLoading.Show();
        }
    }

    private void OnTouchMove(Vector3 position)
    {
        if (touchedSprite != null)
        {
			touchedSprite.OnTouchMove(position);
        }

    }

    private void OnTouchUp(Vector3 position)
    {
        if (touchedSprite != null)
        {
			touchedSprite.OnTouchUp(position);
        }

    }
    #endregion
}
