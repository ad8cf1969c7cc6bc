/*
 * Tests the shared mini-game shell on the tic-tac-toe scene: the skip, escape and restart paths
 * and how each one leaves the scene. Every exit passes through SceneBanner before its target
 * level, and the tests read that order from the "level:" output lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The mini-game shell (ControllerMiniGame) in the Tic Tac Toe scene.
/// </summary>
public class ShellTests : SceneTest
{
	[Fact]
	public void SkipAndEscapeGoBackToTheMapThroughTheBanner()
	{
		Host.Start("MiniGameTicTacToe");
		Host.Send("Game", "OnSkipClick");
		Assert.True(Shown("DialogSkip"));
		Host.Send("Game", "OnSkipOk");
		// A click while the load is under way does nothing.
		Host.Send("Game", "OnRestartOk");
		Engine.Run(0.5f);
		// Skip OK stops the mini theme, plays the main theme, then loads the banner and after it
		// the map.
		Assert.Equal(new[] { "music: stop mini_theme", "music: play main_theme", "level: SceneBanner", "level: SceneMap" }, Lines.SkipWhile(l => l != "music: stop mini_theme").Take(4).ToArray());

		Host.Start("MiniGameTicTacToe");
		ClearLines();
		// The Escape key takes the same way back to the map.
		Host.Execute("key Escape");
		Engine.Run(0.5f);
		Assert.Equal(new[] { "level: SceneBanner", "level: SceneMap" }, Lines.Where(l => l.StartsWith("level:")).ToArray());
	}

	[Fact]
	public void CancelPlaysOnAndRestartLoadsAFreshBoard()
	{
		Host.Start("MiniGameTicTacToe");
		Host.Send("Game", "OnResetClick");
		// Cancel closes the restart dialog, and the board still takes a tap: cell 0_0 gets an x.
		Host.Send("Game", "OnRestartCancel");
		Engine.Run(0.5f);
		Assert.False(Shown("DialogRestart"));
		Host.Tap(234, 662);
		Assert.Equal("x", Get<tk2dSprite>("Cell_0_0").spriteName);

		Host.Send("Game", "OnResetClick");
		Host.Send("Game", "OnRestartOk");
		Engine.Run(0.5f);
		// Skip(1) passes over the level line from Host.Start. Restarting reloads the same
		// mini-game through the banner with an empty cell.
		Assert.Equal(new[] { "level: SceneBanner", "level: MiniGameTicTacToe" }, Lines.Where(l => l.StartsWith("level:")).Skip(1).ToArray());
		Assert.Equal(string.Empty, Get<tk2dSprite>("Cell_0_0").spriteName);
	}
}
