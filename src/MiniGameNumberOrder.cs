/*
 * Deals a row of numbered cards that flash open, close after a delay, and must then be reopened in
 * ascending order. The level is kept in PlayerPrefs and grows by one on each start. Higher levels
 * deal more cards and draw values with gaps from a wider range.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiniGameNumberOrder : ControllerMiniGame
{
	public NumberSprite[] cards;
	public NumberSprite[] playCards;
	private List<NumberSprite> order;
	
	int level;
	int count;
	
	void Start()
	{
		order = new List<NumberSprite>();
		List<int> numbers = new List<int>();
		for (var i = 0; i < 20; i++)
		{
			numbers.Add(i);
		}
		Settings.Shuffle<int>(numbers, RND.Range(1,1000));
		
		level = PlayerPrefs.GetInt("in_right_order_level", 0);
		// The level is saved before the game is played, so every start raises it whatever the
		// outcome.
		PlayerPrefs.SetInt("in_right_order_level", level + 1);
		
		List<int> random = null;
		// Values come from a shuffled 1..5+level, and the first count are used. count never
		// exceeds 5+level, so random always has enough entries.
		if (level != 0)
		{
			random = new List<int>();
			int maximum = 5 + level;
			for (var i = 1; i <= maximum; i ++)
			{
				random.Add(i);
			}
			Settings.Shuffle<int>(random, RND.Range(1,1000));
		}
		// Level 12 gives 5 + 12/5 = 7 cards. From level 50 on, the count stays at 15.
		count = 5 + Mathf.Min(10, level / 5);
		playCards = new NumberSprite[count];
		for (var i = 0; i < count; i++)
		{
			playCards[i] = cards[numbers[i]];
			playCards[i].isPlay = true;
			if (level == 0)
				playCards[i].Init(this, i + 1);
			else
				playCards[i].Init(this, random[i]);
		}
		
		Invoke("Activate", 1.0f);
	}
	
	/// <summary>
	/// Play cards flip first, which sets their forward to false. Dark then greys only the cards
	/// still face down, that is, the unused ones.
	/// </summary>
	void Activate()
	{
		for (var i = 0; i < playCards.Length; i++)
		{
			playCards[i].Activate();
		}
		for (var i = 0; i < cards.Length; i++)
		{
			cards[i].Dark();
		}
	}
	
	/// <summary>
	/// Checks the whole opened sequence for a descending step. Any drop closes every opened card
	/// and restarts the sequence. For example, 2, 5, 3 fails at 3.
	/// </summary>
	public void ActivateCard(NumberSprite card)
	{
		order.Add(card);
		int previous = order[0].number;
		for (int i = 1; i < order.Count; i++)
		{
			if (previous > order[i].number)
			{
				foreach (NumberSprite sprite in order)
				{
					sprite.Reverse();
				}
				order.Clear();
				return;
			}
			previous = order[i].number;
		}
		// Completion needs every play card opened without a drop.
		if (order.Count == playCards.Length)
		{
			CompleteGame(1);
		}
	}
}
