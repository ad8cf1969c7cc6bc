/*
 * Drives two card mini-games through the test host. In the memory game, matched pairs stay face
 * up. In the number-order game, cards must be tapped in rising order. TapCard taps a card's world
 * position, then advances the engine before returning. FaceUp judges a card by its y rotation
 * alone. Both games end through SceneTest's AssertComplete or the solved text. The last test sets
 * the stored level and checks how many numbers are dealt and their range. It also checks that each
 * start raises the stored level by one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Memory Test and In Right Order.</summary>
public class CardGameTests : SceneTest
{
	private static void TapCard(Component card)
	{
		Vector3 at = card.transform.position;
		Host.Tap(at.x, at.y);
		// The 0.2 s run comes before any check, so a following FaceUp reads the card after the tap
		// has taken effect.
		Engine.Run(0.2f);
	}

	/// <summary>
	/// After the first tap the dump shows rotation (0, 180, 0), so face up means y past 90 and a
	/// turned-back card reads 0.
	/// </summary>
	private static bool FaceUp(Component card) { return card.transform.eulerAngles.y > 90; }

	[Fact]
	public void MemoryTestIsSolvedPairByPairAfterAMismatchTurnsBack()
	{
		Host.Start("MiniGameMemoryTest");
		Engine.Run(0.5f);
		Assert.False(Shown("DialogLoading"));
		MemorySprite[] cards = Get<MiniGameMemoryTest>("Game").cards;
		// Grouping by index gives ten pairs. Each pair must share one texture, and the ten
		// textures must all differ, so index is what makes two cards a match.
		ILookup<int, MemorySprite> pairs = cards.ToLookup(c => c.index);
		Assert.Equal(10, pairs.Count);
		Assert.All(pairs, p => Assert.Single(p.Select(c => c.icon.renderer.material.mainTexture.name).Distinct()));
		Assert.Equal(10, cards.Select(c => c.icon.renderer.material.mainTexture.name).Distinct().Count());

		MemorySprite first = pairs[0].First();
		TapCard(first);
		Assert.True(FaceUp(first));
		Assert.Contains(first.name + " " + first.transform.localPosition + " rotation=(0, 180, 0)", Host.Dump());
		Assert.Contains("Icon (0, 0, -1) texture=" + first.icon.renderer.material.mainTexture.name, Host.Dump());
		TapCard(pairs[1].First());
		// Each tap clicks, and the mismatched pair adds the error sound. The further 0.5 s then
		// turns both cards back down.
		Assert.Equal(new[] { "sound: click", "sound: click", "sound: error" }, Lines.Where(l => l.StartsWith("sound")).ToArray());
		Engine.Run(0.5f);
		Assert.False(FaceUp(pairs[0].First()) || FaceUp(pairs[1].First()));

		foreach (IGrouping<int, MemorySprite> pair in pairs)
		{
			TapCard(pair.First());
			TapCard(pair.Last());
		}
		Assert.All(cards, c => Assert.True(FaceUp(c)));
		// One step sound per matched pair: ten pairs, ten steps.
		Assert.Equal(10, Lines.Count(l => l == "sound: step"));
		Engine.Run(1.2f);
		AssertComplete("Solved!");
	}

	[Fact]
	public void InRightOrderIsSolvedInRisingOrderAfterAWrongPickClosesTheOpenCards()
	{
		Host.Start("MiniGameNumbers");
		// A fresh run starts at level 1, which deals five cards numbered 1 to 5.
		Assert.Equal(1, PlayerPrefs.GetInt("in_right_order_level", 0));
		MiniGameNumberOrder game = Get<MiniGameNumberOrder>("Game");
		NumberSprite[] ordered = game.playCards.OrderBy(c => c.number).ToArray();
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, ordered.Select(c => c.number));
		// At 1.3 s every dealt card is shown face up. By 4.6 s all are turned down again for play.
		Engine.Run(1.3f);
		Assert.All(ordered, c => Assert.True(FaceUp(c)));
		Engine.Run(3.3f);
		Assert.All(ordered, c => Assert.False(FaceUp(c)));
		// Cards that are not dealt into play are dimmed to a red of 0.6.
		Assert.All(game.cards.Except(ordered), c => Assert.Equal(0.6f, c.GetComponent<tk2dSprite>().color.r, 3));

		// Tapping 2 before 1 is a wrong pick. Both open cards stay up briefly and are closed again
		// 0.8 s later.
		TapCard(ordered[1]);
		TapCard(ordered[0]);
		Assert.True(FaceUp(ordered[0]) && FaceUp(ordered[1]));
		Engine.Run(0.8f);
		Assert.False(FaceUp(ordered[0]) || FaceUp(ordered[1]));

		foreach (NumberSprite card in ordered) TapCard(card);
		Engine.Run(1.2f);
		Assert.Equal("Solved!", Get<tk2dTextMesh>("SolvedText").text);
	}

	[Fact]
	public void TheLevelSetsHowManyNumbersAndTheirRange()
	{
		foreach (int level in new[] { 12, 60 })
		{
			PlayerPrefs.SetInt("in_right_order_level", level);
			Host.Start("MiniGameNumbers");
			int[] numbers = Get<MiniGameNumberOrder>("Game").playCards.Select(c => c.number).ToArray();
			// Level 12 deals 7 numbers and level 60 deals 15. They are distinct and lie in 1 to 5
			// + level, e.g. 1 to 17 at level 12.
			Assert.Equal(level == 12 ? 7 : 15, numbers.Length);
			Assert.Equal(numbers.Length, numbers.Distinct().Count());
			Assert.All(numbers, n => Assert.InRange(n, 1, 5 + level));
			Assert.Equal(level + 1, PlayerPrefs.GetInt("in_right_order_level", 0));
		}
	}
}
