/*
 * Plays the lights-out scene on its 5 by 5 grid by tapping lamps, and reads the whole board back
 * as a 25-character string. TapLamp maps a row and column to screen points using the X table, with
 * rows 100 pixels apart down from y 712. The level to lay out is stored in PlayerPrefs under
 * lights_out_next_level. Level 53 leaves every lamp dark, so the toggle test uses it as a blank
 * board.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LightsOutTests : SceneTest
{
	private static readonly float[] X = { 179, 279, 381, 485, 591 };

	private static void TapLamp(int row, int col)
	{
		Host.Tap(X[col], 712 - 100 * row);
	}

	/// <summary>The board read row by row, '#' lit and '.' dark.</summary>
	private static string Board()
	{
		// Sorting by row * 5 + col puts row 0 first, so lamp (1, 2) is character 7.
		return string.Concat(Engine.Scene.Select(o => o.GetComponent<Lamp>()).Where(l => l != null)
			.OrderBy(l => l.row * 5 + l.col).Select(l => l.isOff() ? '.' : '#'));
	}

	[Fact]
	public void TappingCornersAndCentreSolvesLevelOne()
	{
		Host.Start("MiniGameLightsOut");
		foreach (int[] lamp in new[] { new[] { 0, 0 }, new[] { 0, 4 }, new[] { 2, 2 }, new[] { 4, 0 }, new[] { 4, 4 } })
		{
			TapLamp(lamp[0], lamp[1]);
		}
		Engine.Run(1.2f);
		Assert.Equal(new string('.', 25), Board());
		Assert.Equal(5, Lines.Count(l => l == "sound: click"));
		AssertComplete("Solved!");
		// Solving stores a next level between 2 and 51.
		int next = PlayerPrefs.GetInt("lights_out_next_level", 1);
		Assert.InRange(next, 2, 51);

		// Once the level is solved, a further tap switches nothing.
		TapLamp(2, 2);
		Assert.Equal(new string('.', 25), Board());
	}

	[Fact]
	public void LevelFactoryLaysOutTheStoredLevelAndLeavesAnUnknownOneDark()
	{
		PlayerPrefs.SetInt("lights_out_next_level", 2);
		Host.Start("MiniGameLightsOut");
		Assert.Equal(".#.#." + "##.##" + ".#.#." + "#.#.#" + "#.#.#", Board());

		PlayerPrefs.SetInt("lights_out_next_level", 53);
		Host.Start("MiniGameLightsOut");
		Assert.Equal(new string('.', 25), Board());
	}

	[Fact]
	public void ACornerSwitchesThreeLampsAndAnEdgeFour()
	{
		PlayerPrefs.SetInt("lights_out_next_level", 53);
		Host.Start("MiniGameLightsOut");
		TapLamp(4, 4);
		// Tapping corner (4, 4) switches itself and its two neighbours, characters 19, 23 and 24.
		// Edge lamp (0, 2) then switches 1, 2, 3 and the one below, 7.
		Assert.Equal(new string('.', 19) + "#...##", Board());
		TapLamp(0, 2);
		Assert.Equal(".###." + "..#.." + "....." + "....#" + "...##", Board());
	}

	[Fact]
	public void SkipOkStoresANewLevelBeforeGoingBack()
	{
		Host.Start("MiniGameLightsOut");
		Host.Send("Game", "OnSkipClick");
		Host.Send("Game", "OnSkipOk");
		Assert.InRange(PlayerPrefs.GetInt("lights_out_next_level", 1), 2, 51);
		Engine.Run(0.5f);
		Assert.Contains("level: SceneBanner", Lines);
	}
}
