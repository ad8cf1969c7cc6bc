/*
 * A closed set of thirteen mini-game descriptors, each pairing a numeric id with a display name,
 * an icon string and a scene name. The private constructor means only the static fields here
 * exist, and LIST lets callers look one up by id.
 */
using UnityEngine;

public class MiniGame
{
	private MiniGame(int id, string name, string icon, string scene)
	{
		this.id = id;
		this.name = name;
		this.icon = icon;
		this.scene = scene;
	}
	
	public int id;
	public string name;
	public string icon;
	public string scene;

	public static readonly MiniGame MAZES = new MiniGame(1, "Mazes", "4", "MiniGameMazes");
	public static readonly MiniGame CONNECT_ME = new MiniGame(2, "Connect Me", "7", "MiniGameConnect");
	public static readonly MiniGame JIGSAW = new MiniGame(3, "Jigsaw", "10", "MiniGameJigsaw");
	public static readonly MiniGame UNBLOCK_ME = new MiniGame(4, "Unblock It", "0", "MiniGameUnblock");
	public static readonly MiniGame TIC_TAC_TOE = new MiniGame(5, "Tic Tac Toe", "3", "MiniGameTicTacToe");
	public static readonly MiniGame LIGHTS_OUT = new MiniGame(6, "Blow the Candles", "5", "MiniGameLightsOut");
	public static readonly MiniGame SLIDERS = new MiniGame(7, "Sliders", "1", "MiniGameSliders");
	public static readonly MiniGame FOUR_IN_A_ROW = new MiniGame(8, "Four in a Row", "2", "MiniGameFourInARow");
	public static readonly MiniGame MEMORY_TEST = new MiniGame(9, "Memory Test", "11", "MiniGameMemoryTest");
	public static readonly MiniGame RIGHT_ORDER = new MiniGame(10, "In Right Order", "12", "MiniGameNumbers");
	public static readonly MiniGame HANOI = new MiniGame(11, "Tower of Hanoi", "13", "MiniGameHanoi");
	public static readonly MiniGame BUBBLE_PUZZLE = new MiniGame(12, "Bubble Puzzle", "14", "MiniGameBubbles");
	public static readonly MiniGame BUBBLE_BURST = new MiniGame(13, "Bubble Burst", "15", "MiniGameBubbleBurst");
	
	/// <summary>
	/// Slot 0 is null, so LIST[id] matches each id: LIST[4] is UNBLOCK_ME and LIST[0] yields null.
	/// LIST must stay below the instances, because static fields initialise in source order and
	/// above them it would fill with nulls.
	/// </summary>
	public static readonly MiniGame[] LIST = {null, MAZES, CONNECT_ME, JIGSAW, UNBLOCK_ME, TIC_TAC_TOE, LIGHTS_OUT, SLIDERS, FOUR_IN_A_ROW, MEMORY_TEST, RIGHT_ORDER, HANOI, BUBBLE_PUZZLE, BUBBLE_BURST};
}
