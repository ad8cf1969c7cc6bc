/*
 * Builds a grid maze where each cell holds bit flags for its open sides. The constructor opens a
 * ring corridor around the border and counts the interior cells as unused. Generate then keeps
 * starting random walks from blank cells, setting the bit on both cells of every step, until
 * unused reaches zero.
 */
using UnityEngine;



public class Maze
{
    // the masks for the individual directions
    public const int UP     = 1;
    public const int LEFT   = 2;
    public const int RIGHT  = 4;
    public const int DOWN   = 8;

    /// <summary>
    /// Indexed [column, row]; 0 marks a cell not yet joined to the maze.
    /// </summary>
    public int[,] maze;
    private int rows, cols;

    private int unused;

    public Maze(int rows, int cols) {
        this.rows = rows;
        this.cols = cols;
        maze = new int[cols, rows];
        for(int i = 0; i < cols; i++) {
            for(int j = 0; j < rows; j++) {
                maze[i, j] = 0;
            }
        }
        // For a 4 by 3 grid, the edge loops below set [1,0] to LEFT | RIGHT = 6, which closes the
        // ring.
        maze[0      , 0]               = RIGHT | DOWN;
        maze[cols - 1, 0]              = LEFT | DOWN;
        maze[0, rows - 1]              = RIGHT | UP;
        maze[cols - 1, rows - 1]       = LEFT | UP;
        for(int i = 1; i < rows - 1; i++) {
            maze[0, i]                = UP | DOWN;
            maze[cols - 1, i]         = UP | DOWN;
        }
        for(int i = 1; i < cols - 1; i++) {
            maze[i, 0]                = LEFT | RIGHT;
            maze[i, rows - 1]         = LEFT | RIGHT;
        }

        // A maze with 5 rows and 6 columns gives 4 * 3 = 12.
        this.unused = (cols - 2) * (rows - 2);
        Generate();
    }

    private void Generate() {
        int[] history = new int[20];
        // Row d is the step for bit d, so 1 << 0 is UP, which moves y by -1; d ^ 3 is the opposite
        // direction, for example 1 (LEFT) ^ 3 = 2 (RIGHT).
        int[,] move = new int[,] { {0,-1}, {-1,0}, {1,0}, {0,1} };
        int x, y;
        System.Random r = new System.Random();
        // The walk that carved each cell, so a walk that comes back onto its own path goes on.
        int[,] walkOf = new int[cols, rows];
        int walk = 0;

        while(unused > 0) {
            do {
                x = r.Next(cols);
                y = r.Next(rows);
            } while(maze[x, y] != 0);
            for(int i = 0; i < 20; i++)
                history[i] = 0;
            unused--;
            walkOf[x, y] = ++walk;
            while(true) {
                for(int i = 0; i < 19; i++)
                    history[i] = history[i + 1];
                bool[] seen = new bool[4];
                int d;
                do {
                    do {
                        // After the shift, history[18] is the previous step, so the walk never
                        // reverses; at the start of a walk it is 0, which bans DOWN.
                        d = r.Next(4);
                    } while(d == (history[18] ^ 3));
                    history[19] = d;
                    for(int i = 0; i < 4; i++)
                        seen[i] = false;
                    for(int i = 0; i < 20; i++)
                        seen[history[i]] = true;
                } while(seen[0] && seen[1] && seen[2] && seen[3]);
                maze[x, y] |= 1 << d;
                x += move[d, 0];
                y += move[d, 1];
                // Reaching a cell that was in the maze before this walk ends it; the loop cannot
                // leave the grid because the border cells are never blank.
                bool own = walkOf[x, y] == walk;
                bool old = maze[x, y] != 0;
                maze[x, y] |= 1 << (d ^ 3);
                if(old && !own)
                    break;
                if(!own)
                    unused--;
                walkOf[x, y] = walk;
            }
        }
    }
}
