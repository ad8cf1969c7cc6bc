/*
 * Plays tic-tac-toe between a human as X and a computer as O on a 3x3 int board where 0 is empty.
 * humanMove and comp_play each write a mark, tell the scene and call after_move, which reports a
 * win or draw to the scene or hands over the turn. Handing the turn to O runs CompGame, which ends
 * in comp_play, so one human move drives the whole computer reply within the same call. The
 * computer refreshes analysis_arr, takes an immediate win, else blocks a line with two X, else
 * scores the empty cells in map_arr and picks at random among the best.
 */
using System;
using UnityEngine;
using System.Linq;

public class TicTacGame
{
    public const int VALUE_EMPTY = 0;
    public const int VALUE_X = 1;
    public const int VALUE_O = 2;

    public MiniGameTicTacToe scene;

	public bool isFinished;
	/// <summary>
	/// Incremented once per computer turn in CompGame and not reset by newGame.
	/// </summary>
	private int count;

	private int game_mode;
	private int first_move;
	private int score_player_1;
	private int score_player_2;
	

	private int[,] arr= new int[3,3];
	/// <summary>
	/// Holds the mark that was just placed when after_move runs; newGame sets it to X and
	/// after_move toggles it.
	/// </summary>
	private int player;

	private int user_symbol=1;

	/// <summary>
	/// Per-line counts rebuilt by analysis_array. Rows 0-2 are board rows arr[i, *], rows 3-5 are
	/// columns arr[*, i-3], row 6 is the diagonal (0,0)-(2,2) and row 7 the diagonal (0,2)-(2,0);
	/// column 0 holds the X count and column 1 the O count.
	/// </summary>
	private int[,] analysis_arr=new int[8,2];

	/// <summary>
	/// Move score per cell, rewritten by f_e_map and read by best_move; 0 marks an occupied cell.
	/// </summary>
	private int[,] map_arr=new int[,] {{1,1,1},{1,1,1},{1,1,1}};

	public TicTacGame(MiniGameTicTacToe scene){
        this.scene = scene;
    }

	/// <summary>
	/// Clears the board and gives X the first move; map_arr and analysis_arr are left as they are
	/// because CompGame rebuilds both before reading them.
	/// </summary>
	public void newGame() {
		isFinished = false;
		player = VALUE_X;

		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				arr[i, j] = VALUE_EMPTY;
			}
		}
	}

	/// <summary>
	/// Expects an empty cell on X's turn, and nothing here checks that, so callers can test
	/// isEmptyCell first.
	/// </summary>
	public void humanMove(int i, int j)
    {
        arr[i, j] = VALUE_X;
        scene.humanMove(i, j);
        after_move();
    }

    public void after_move()
    {
        // Only the player who just moved can have completed a line, so only that mark is checked.
        isFinished = result_check(player);

        if (isFinished)
        {
            // gameOver receives 2 for an X win, 3 for an O win and 4 for a full board with no
            // line.
            if (player == VALUE_X)
            {
                scene.gameOver(2);
            }
            else
            {
                scene.gameOver(3);
            }
            // Runs after gameOver, so the scene learns the result before the winning line is
            // animated.
            show_result();
        }
        else if (arr_isFull())
        {
            scene.gameOver(4);
        }
        else
        {
            // Switching to O runs the computer at once; its comp_play comes back through
            // after_move, which switches the turn back to X.
            if (player == VALUE_X)
            {
                player = VALUE_O;
                CompGame();
            }
            else
            {
                player = VALUE_X;
            }
        }
    }

    public bool isEmptyCell(int i, int j)
    {
        return arr[i, j] == VALUE_EMPTY;
    }

    /// <summary>
    /// Reached only after the win check fails, so a full board here means a draw.
    /// </summary>
    public bool arr_isFull()
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (arr[i, j] == VALUE_EMPTY)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Checks the three rows, the three columns and the two diagonals in turn, and returns true as
    /// soon as one line holds player_local in all three cells.
    /// </summary>
    public bool result_check(int player_local)
    {
        // 1行目
        bool flag = true;
        int j = 0;  // 斜め右下用
        for (int i = 0; i < 3; i++)
        {
            if (arr[0, i] != player_local)
            {
                flag = false;
                break;
            }
        }
        if (flag) return true;

        //2行目
        flag = true;
        for (int i = 0; i < 3; i++)
        {
            if (arr[1, i] != player_local)
            {
                flag = false;
                break;
            }
        }
        if (flag) return true;

        //3行目
        flag = true;
        for (int i = 0; i < 3; i++)
        {
            if (arr[2, i] != player_local)
            {
                flag = false;
                break;
            }
        }
        if (flag) return true;

        //1列目
        flag = true;
        for (int i = 0; i < 3; i++)
        {
            if (arr[i, 0] != player_local)
            {
                flag = false;
                break;
            }
        }
        if (flag) return true;

        //2列目
        flag = true;
        for (int i = 0; i < 3; i++)
        {
            if (arr[i, 1] != player_local)
            {
                flag = false;
                break;
            }
        }
        if (flag) return true;

        //3列目
        flag = true;
        for (int i = 0; i < 3; i++)
        {
            if (arr[i, 2] != player_local)
            {
                flag = false;
                break;
            }
        }
        if (flag) return true;

        //斜め右下
        flag = true;
        for (int i = 0; i < 3; i++)
        {
            if (arr[i, j] != player_local)
            {
                flag = false;
                break;
            }
            j++;
        }
        if (flag) return true;

        //斜め左下
        j = 2;
        flag = true;
        // j starts at 2 and falls, so this loop visits (0,2), (1,1) and (2,0).
        for (int i = 0; i < 3; i++)
        {
            if (arr[i, j] != player_local)
            {
                flag = false;
                break;
            }
            j--;
        }
        if (flag) return true;
        return false;
    }

    /// <summary>
    /// Order matters: a win is taken before a block, and both read analysis_arr, so analysis_array
    /// must run first on the current board.
    /// </summary>
    public void CompGame()
    {
        if (!isFinished)
        {
            count++;

            analysis_array();

            // 勝てる条件が整っていたら勝つ
            if (easy_move_win())
            {
                return;
            }

            // 相手が揃いかけていたらブロックする
            if (easy_move_block())
            {
                return;
            }

            // マップを作成する
            f_e_map();

            // マップから最も良い手を見つける
            best_move();
        }
    }

    // マップから最も良い手を探す
    public void best_move()
    {
        // The first pass finds the highest score. CompGame only gets here while the board still
        // has an empty cell, so best is at least 1 and at least one cell matches it.
        int best = 0;
        int num = 0;
        int[,] o = new int[9, 2];
        int rnd = 0;

        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (map_arr[i, j] > best)
                {
                    best = map_arr[i, j];
                }
            }
        }

        // Collects every cell that ties the best score, in row-major order; o has room for all
        // nine cells.
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (map_arr[i, j] == best)
                {
                    o[num, 0] = i;
                    o[num, 1] = j;
                    num++;
                }
            }
        }

        // Picks one of the tied cells by taking RND.Range(0, 10) modulo num; with num 2, an even
        // value picks the first cell and an odd value the second.
        rnd = RND.Range(0, 10) % num;
        comp_play(o[rnd, 0], o[rnd, 1]);
    }

    /// <summary>
    /// 盤面が空いているかを調べる
    /// </summary>
    public void f_e_map()
    {
        // オールリセット
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                map_arr[i, j] = 1;
            }
        }

        // 埋まっているところは「0」を代入して
        // それ以外は初期値の「1」の状態にしておく
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (arr[i, j] == VALUE_X || arr[i, j] == VALUE_O)
                {
                    map_arr[i, j] = 0;
                }
            }
        }


        int n = 0;

        // analysis配列に揃い具合がストックされている
        // 「1」と「0」の状態になっていたら、揃えるチャンスがある
        for (int i = 0; i < 8; i++)
        {
            // A line with exactly one mark, of either side, raises each empty cell in it by one,
            // so a cell scores 1 plus the number of such lines through it. Example: with X at
            // (0,0) and (2,2) and O at (1,1), cell (0,2) lies on row 0 and column 2 with one X
            // each and on the anti-diagonal with only the O. It scores 4, as does (2,0), while
            // (0,1) scores 3.
            if ((analysis_arr[i, 0] == 1 && analysis_arr[i, 1] == 0) || (analysis_arr[i, 0] == 0 && analysis_arr[i, 1] == 1))
            {
                // Uses the same index layout as analysis_arr: 0-2 are rows, 3-5 are columns offset
                // by 3, and 6 and 7 are the diagonals.
                if (i < 3)
                {
                    // 勝てるチャンスがあるところを揃いかけテーブルに代入
                    for (int j = 0; j < 3; j++)
                    {
                        // Occupied cells stay at 0, so best_move never picks them.
                        if (map_arr[i, j] != 0)
                        {
                            map_arr[i, j]++;
                        }
                    }
                }
                else if (i < 6)
                {
                    // 勝てるチャンスがあるところを揃いかけテーブルに代入
                    for (int j = 0; j < 3; j++)
                    {
                        if (map_arr[j, i - 3] != 0)
                        {
                            map_arr[j, i - 3]++;
                        }
                    }
                }
                else if (i == 6)
                {
                    n = 0;
                    // 勝てるチャンスがあるところを揃いかけテーブルに代入
                    for (int j = 0; j < 3; j++)
                    {
                        if (map_arr[j, n] != 0)
                        {
                            map_arr[j, n]++;
                        }
                        n++;
                    }
                }
                else if (i == 7)
                {
                    n = 2;
                    // 勝てるチャンスがあるところを揃いかけテーブルに代入
                    for (int j = 0; j < 3; j++)
                    {
                        if (map_arr[j, n] != 0)
                        {
                            map_arr[j, n]++;
                        }
                        n--;
                    }
                }
            }
        }
    }

    // 相手がライン状に2個並んでいたらブロックする
    public bool easy_move_block()
    {
        bool flag = false;
        int i;
        int num = 0;

        // Takes the first line in index order with two X and no O, and blocks only that line.
        for (i = 0; i < 8; i++)
        {
            // X:2 O:0となっている状態を探す
            if (analysis_arr[i, 0] == 2 && analysis_arr[i, 1] == 0)
            {
                flag = true;
                break;
            }
        }

        if (flag)
        {   // フラグが立っていて
            // The line found has exactly one empty cell, so the first empty cell scanned is the
            // blocking square.
            if (i < 3)
            {   // 行にある時
                for (int j = 0; j < 3; j++)
                {
                    if (arr[i, j] == VALUE_EMPTY)
                    {
                        comp_play(i, j);
                        return true;
                    }
                }
            }
            else if (i < 6)
            {   // 列にある時
                for (int j = 0; j < 3; j++)
                {
                    if (arr[j, i - 3] == VALUE_EMPTY)
                    {
                        comp_play(j, i - 3);
                        return true;
                    }
                }
            }
            else if (i == 6)
            {
                // num walks the column with j, visiting (0,0), (1,1) and (2,2).
                num = 0;
                for (int j = 0; j < 3; j++)
                {
                    if (arr[j, num] == VALUE_EMPTY)
                    {
                        comp_play(j, num);
                        return true;
                    }
                    num++;
                }
            }
            else if (i == 7)
            {
                // num falls from 2, visiting (0,2), (1,1) and (2,0).
                num = 2;
                for (int j = 0; j < 3; j++)
                {
                    if (arr[j, num] == VALUE_EMPTY)
                    {
                        comp_play(j, num);
                        return true;
                    }
                    num--;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 揃い状況を分析
    /// </summary>
    public void analysis_array()
    {
        int i, j;
        int k;
        int x;

        // Counts are zeroed first because every call recounts the whole board.
        for (i = 0; i < 8; i++)
        {
            analysis_arr[i, 0] = analysis_arr[i, 1] = 0;
        }

        for (i = 0; i < 3; i++)
        {
            for (j = 0; j < 3; j++)
            {
                if (arr[i, j] == VALUE_X)
                {
                    analysis_arr[i, 0]++;
                }
                else if (arr[i, j] == VALUE_O)
                {
                    analysis_arr[i, 1]++;
                }
            }
        }

        // 縦を数える
        for (i = 0; i < 3; i++)
        {
            for (j = 0; j < 3; j++)
            {
                if (arr[j, i] == VALUE_X)
                {
                    analysis_arr[i + 3, 0]++;
                }
                else if (arr[j, i] == VALUE_O)
                {
                    analysis_arr[i + 3, 1]++;
                }
            }
        }

        // 斜め右下
        x = 0;

        for (k = 0; k < 3; k++)
        {
            if (arr[k, x] == VALUE_X)
            {
                analysis_arr[6, 0]++;
            }
            else if (arr[k, x] == VALUE_O)
            {
                analysis_arr[6, 1]++;
            }
            x++;
        }

        // 斜め左下
        x = 2;

        for (k = 0; k < 3; k++)
        {
            if (arr[k, x] == VALUE_X)
            {
                analysis_arr[7, 0]++;
            }
            else if (arr[k, x] == VALUE_O)
            {
                analysis_arr[7, 1]++;
            }

            x--;
        }
    }

    /// <summary>
    /// 一手で勝てる条件
    /// </summary>
    public bool easy_move_win()
    {
        bool flag = false;
        int i;
        int num = 0;

        // analysis_arr配列から揃い状況が見れる
        // 自分の番で「2」がそろっていたら揃うので勝つ
        for (i = 0; i < 8; i++)
        {
            // A line with two O and no X needs only its empty cell to win; this runs before
            // easy_move_block, so a win is preferred over a block.
            if (analysis_arr[i, 0] == 0 && analysis_arr[i, 1] == 2)
            {
                flag = true;
                break;
            }
        }

        // The line found has exactly one empty cell, located with the same row, column and
        // diagonal walks as in easy_move_block.
        if (flag)
        {
            if (i < 3)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (arr[i, j] == VALUE_EMPTY)
                    {
                        comp_play(i, j);
                        return true;
                    }
                }
            }
            else if (i < 6)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (arr[j, i - 3] == VALUE_EMPTY)
                    {
                        comp_play(j, i - 3);
                        return true;
                    }
                }
            }
            else if (i == 6)
            {
                num = 0;
                for (int j = 0; j < 3; j++)
                {
                    if (arr[j, num] == VALUE_EMPTY)
                    {
                        comp_play(j, num);
                        return true;
                    }
                    num++;
                }
            }
            else if (i == 7)            
            {
                num = 2;
                for (int j = 0; j < 3; j++)
                {
                    if (arr[j, num] == VALUE_EMPTY)
                    {
                        comp_play(j, num);
                        return true;
                    }
                    num--;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Writes O and tells the scene, then re-enters after_move, which checks for an O win and
    /// returns the turn to X.
    /// </summary>
    public void comp_play(int x, int y)
    {
        arr[x, y] = VALUE_O;
        scene.compMove(x, y);
        after_move();
    }
	
	/// <summary>
	/// Finds the completed line and animates scene.animeLine along it with a TweenPosition over 0.1
	/// seconds. Positions are local coordinates built from cell steps of 150 and shifted by
	/// distance and scale.
	/// </summary>
	private void show_result()
	{   
		int scale = 480;
	    int distance = 305;
		
		// 列の演出
		for (int i = 0; i < 3; i++)
		{
			// A full arr[i, *] line is drawn vertically at x = 150+150i-305, so i = 0 gives -155,
			// and the tween runs y from -230 to 220.
			if((arr[i, 0] == VALUE_X && arr[i, 1] == VALUE_X && arr[i, 2] == VALUE_X) 
				|| (arr[i, 0] == VALUE_O && arr[i, 1] == VALUE_O && arr[i, 2] == VALUE_O))
			{
				scene.animeLine.transform.localPosition = new Vector3(150+i*150-distance, 250-scale, -5);
				scene.animeLine.SetActive(true);
				scene.animeLine.GetComponent<TrailRenderer>().enabled=true;
				TweenPosition comp= scene.animeLine.AddComponent<TweenPosition>();
				comp.from = new Vector3(150+i*150-distance, 250-scale, -5);
				
				comp.to = new Vector3(150+i*150-distance, 700-scale, -5);
				comp.duration = 0.1f;
				comp.Play(true);
				return;
			}
		}
		
		// 行の演出
		for (int i = 0; i < 3; i++)
		{
			// A full arr[*, i] line is drawn horizontally from x -230 to 220. i is mirrored (0 and
			// 2 swap) before computing y, so i = 0 gives y = 325+300-480 = 145. Reassigning the
			// loop variable has no effect on the loop because the block returns.
			if ((arr[0, i] == VALUE_X && arr[1, i] == VALUE_X && arr[2, i] == VALUE_X) 
				|| (arr[0, i] == VALUE_O && arr[1, i] == VALUE_O && arr[2, i] == VALUE_O))
			{		
								
				if(i==0)
				{
					i=2;
				}
				else if(i==2)
				{
					i=0;
				}
				
				
				scene.animeLine.transform.localPosition = new Vector3(75-distance, 325+150*i-scale, -5);
				scene.animeLine.SetActive(true);
				scene.animeLine.GetComponent<TrailRenderer>().enabled=true;
				TweenPosition comp= scene.animeLine.AddComponent<TweenPosition>();
				comp.from = new Vector3(75-distance, 325+150*i-scale, -5);
				comp.to = new Vector3(525-distance, 325+150*i-scale, -5);
				comp.duration = 0.1f;
				comp.Play(true);
				
				return;
			}
		}
		
		
		// 右下斜めの演出
		if ((arr[0, 0] == VALUE_X && arr[1, 1] == VALUE_X && arr[2, 2] == VALUE_X) 
			|| (arr[0, 0] == VALUE_O && arr[1, 1] == VALUE_O && arr[2, 2] == VALUE_O))
		{
			
			// The diagonal runs from (-230, 220) to (220, -230). Unlike the row and column cases
			// there is no return here, so if both diagonals are complete both blocks run, and each
			// adds its own TweenPosition.
			scene.animeLine.transform.localPosition = new Vector3(75-distance, 700-scale, -5);
			TweenPosition comp= scene.animeLine.AddComponent<TweenPosition>();
			scene.animeLine.SetActive(true);
			scene.animeLine.GetComponent<TrailRenderer>().enabled=true;
			comp.from = new Vector3(75-distance, 700-scale, -5);
			comp.to = new Vector3(525-distance, 250-scale, -5);
			comp.duration = 0.1f;
			comp.Play(true);
			
		}

		// 左下斜めの演出
		if ((arr[2, 0] == VALUE_X && arr[1, 1] == VALUE_X && arr[0, 2] == VALUE_X) 
			|| (arr[2, 0] == VALUE_O && arr[1, 1] == VALUE_O && arr[0, 2] == VALUE_O))
		{
			
			// The anti-diagonal runs from (220, 220) to (-230, -230).
			scene.animeLine.transform.localPosition = new Vector3(525-distance, 700-scale, -5);
			scene.animeLine.SetActive(true);
			scene.animeLine.GetComponent<TrailRenderer>().enabled=true;
			TweenPosition comp= scene.animeLine.AddComponent<TweenPosition>();
			comp.from = new Vector3(525-distance, 700-scale, -5);
			comp.to = new Vector3(75-distance, 250-scale, -5);
			comp.duration = 0.1f;
			comp.Play(true);
		}
	}
}
