using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game-wide settings and the state of the search being played. The game is laid out for a
/// portrait screen of GAME_WIDTH by GAME_HEIGHT.
/// </summary>
public class Settings
{
	public const float GAME_WIDTH = 768f;
	public const float GAME_HEIGHT = 1024f;

	public const string PACKAGE_NAME = "com.example.hiddenobjects";

	public const int ITEMS_TO_FIND = 10;

	/// <summary>
	/// True while the map is shown inside the game rather than as its own scene.
	/// </summary>
	public static bool MAP_IN_GAME_MODE = true;

	/// <summary>
	/// The search mode being played, 1 to 4; mode 4 searches under the black overlay.
	/// </summary>
	public static int MODE = 1;

	public static int LEVEL = 1;

	public static bool IsMode1Solved(int level)
	{
		return IsModeSolved(level, 1);
	}

	public static bool IsMode2Solved(int level)
	{
		return IsModeSolved(level, 2);
	}

	public static bool IsMode3Solved(int level)
	{
		return IsModeSolved(level, 3);
	}

	public static bool IsMode4Solved(int level)
	{
		return IsModeSolved(level, 4);
	}

	/// <summary>
	/// One key per level and mode; 1 means solved.
	/// </summary>
	private static bool IsModeSolved(int level, int mode)
	{
		return PlayerPrefs.GetInt("level_" + level + "_mode_" + mode, 0) == 1;
	}

	/// <summary>
	/// Shuffles in place; the same seed gives the same order.
	/// </summary>
	public static void Shuffle<T>(List<T> list, int seed)
	{
		System.Random random = new System.Random(seed);
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = random.Next(i + 1);
			T tmp = list[i];
			list[i] = list[j];
			list[j] = tmp;
		}
	}
}
