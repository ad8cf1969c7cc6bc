/*
 * Deals ten pairs over twenty cards. Indices 0 to 19 are shuffled, and positions i and i+10 of the
 * shuffled list become a pair that shares index i and one image path. ActivateCard collects two
 * opened cards, compares their index, and either pulses or closes both. Ten matches complete the
 * game.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiniGameMemoryTest : ControllerMiniGame
{
	private MemorySprite card1;
	private MemorySprite card2;
	public MemorySprite[] cards;
	
	private int completed_count;
	
	void Start()
	{
		dialogLoading.ShowImmediate();
		int part1 = RND.Range(1, 30);
		int part2 = RND.Range(1, 40);
		List<int> numbers = new List<int>();
		for (var i = 0; i < 20; i++)
		{
			numbers.Add(i);
		}
		Settings.Shuffle<int>(numbers, RND.Range(1,1000));
		for (var i = 0; i < 10; i++)
		{
			part2 += 1;
			MemorySprite g1 = cards[numbers[i]];
			MemorySprite g2 = cards[numbers[i + 10]];
			g1.Init(this);
			g2.Init(this);
			g1.index = i;
			g2.index = i;
			// part2 is incremented before use, and single digits get a leading zero. A start of 3
			// gives "part1/04" for the first pair and "part1/13" for the last.
			Texture texture = Utils.SetSpriteTexture(g1.icon, string.Empty + part1 + "/" + (part2 > 9 ? "" + part2 : "0" + part2));
			Utils.SetSprite(g2.icon, string.Empty + part1 + "/" + (part2 > 9 ? "" + part2 : "0" + part2));
			g1.SetTexture(texture);
			g2.SetTexture(texture);
		}
		dialogLoading.Hide();
	}
	
	public void ActivateCard(MemorySprite card)
	{
		// The first opened card is only stored; the decision waits for the second.
		if (card1 == null)
		{
			card1 = card;
			return;
		}
		if (card2 == null)
		{
			card2 = card;
			if (card1.index == card2.index)
			{
				SoundManager.PlayStep();
				completed_count ++;
				card1.FinalAnime();
				card2.FinalAnime();
				if (completed_count >= 10)
					CompleteGame(1);
			}
			else
			{
				SoundManager.PlayError();
				card1.Reverse();
				card2.Reverse();
			}
			// Both slots are cleared in either case, so the next touch starts a new pair.
			card1 = null;
			card2 = null;
		}
	}
}
