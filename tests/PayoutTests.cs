/*
 * Tests payouts on faces set by hand: Pays writes the chosen icon IDs into each reel's slot order,
 * clears isJackPot, has VegasSlots populate its face icons and calculate the payout, and returns
 * each line's winning value, and the tests then also read the free spins, the bonus picks and the
 * jackpot flag.
 */
using System;
using System.Linq;
using Xunit;

// The rules, on a chosen face: three rows of five icon names, top to bottom. The lines are the middle,
// top and bottom rows, then the V (top, middle, bottom, middle, top) and the inverted V.
public class PayoutTests : Game
{
	float[] Pays(string top, string middle, string bottom)
	{
		string[][] rows = { top.Split(' '), middle.Split(' '), bottom.Split(' ') };
		for (int row = 0; row < 3; row++)
			for (int r = 0; r < 5; r++)
			{
				SlotInfo[] order = slots.reelInfo[r].slotOrder;
				// Row 0, the top row, goes into the last slot of each reel's order and the bottom
				// row into the third from last, and a name that is not in iconInfo gives ID -1.
				order[order.Length - 1 - row].ID = Array.FindIndex(slots.iconInfo, i => i.Name == rows[row][r]);
			}
		slots.isJackPot = false;
		slots.PopulateFaceIcons();
		slots.CalculatePayout();
		return slots.linesInfo.lineInfo.Select(l => l.winningValue).ToArray();
	}

	[Fact]
	public void LinesPayTwoToFiveInARowFromEitherSideTimesTheBetOnActiveLinesOnly()
	{
		Start(1);
		// The middle line pays 4 for three Plums, the top 200 for five Bells and the bottom 20 for
		// four Lemons, and both V lines pay nothing.
		Assert.Equal(new float[] { 4, 200, 20, 0, 0 }, Pays("Bell Bell Bell Bell Bell", "Plum Plum Plum Lemon Bar", "Lemon Lemon Lemon Lemon Seven"));
		slots.IncreaseBet();
		slots.DecreaseLines();
		// Lines drop from 5 to 4, so the inverted V pays 0 although it holds three Bells, while
		// the middle line pays 4 for two Bells at the raised bet.
		Assert.Equal(new float[] { 4, 0, 0, 0, 0 }, Pays("Seven Bar Bell Plum Lemon", "Bell Bell Seven Bar Plum", "Bell Lemon Seven Bar Plum"));
		slots.payoutOrder = VegasSlots.PayoutOrder.fromRight;
		Assert.Equal(new float[] { 8, 0, 0, 0, 0 }, Pays("Bell Lemon Bar Seven Bell", "Seven Bar Plum Plum Plum", "Lemon Seven Bell Bar Lemon"));
	}

	[Fact]
	public void AWildTakesTheNextNormalIconsPayAndAllWildsPayAsWild()
	{
		Start(1);
		// The middle row reads Wild Bell Bell as three Bells for 10, and so do both V lines, while
		// the bottom row's Wild meets Bonus and pays 0.
		Assert.Equal(new float[] { 10, 500, 0, 10, 10 }, Pays("Wild Wild Wild Wild Wild", "Wild Bell Bell Lemon Plum", "Wild Bonus Bell Bell Bell"));
	}

	[Fact]
	public void ScattersAnywhereGiveCountTimesCountLessTwoSpinsFromThree()
	{
		Start(1);
		Pays("Scatter Bar Plum Bell Seven", "Bell Plum Bar Scatter Lemon", "Lemon Bell Seven Plum Bar");
		Assert.Equal(0, slots.tempScatter);
		// The first face has two Scatters, giving 0; the bottom rows then make 3, 4 and 5, for 3×1
		// = 3, 4×2 = 8 and 5×3 = 15 spins.
		foreach ((string bottom, int spins) in new[] { ("Lemon Bell Seven Plum Scatter", 3), ("Scatter Bell Seven Plum Scatter", 8), ("Scatter Bell Scatter Plum Scatter", 15) })
		{
			Pays("Scatter Bar Plum Bell Seven", "Bell Plum Bar Scatter Lemon", bottom);
			Assert.Equal(spins, slots.tempScatter);
		}
	}

	[Fact]
	public void ThreeOrMoreBonusIconsOnALineStartTheBonusWithThatManyPicks()
	{
		Start(1);
		Pays("Seven Bar Bell Plum Lemon", "Bonus Bonus Bonus Lemon Plum", "Plum Lemon Seven Bar Bell");
		Assert.Equal(3, slots.tempBonusState);
		// Four Bonus icons on the middle line give 4 picks although a Lemon sits among them; on
		// the next face no line holds more than two, so the result is 0.
		Pays("Seven Bar Bell Plum Lemon", "Bonus Lemon Bonus Bonus Bonus", "Plum Lemon Seven Bar Bell");
		Assert.Equal(4, slots.tempBonusState);
		Pays("Bonus Bonus Lemon Plum Bar", "Seven Bar Bell Plum Lemon", "Lemon Plum Bar Bonus Bonus");
		Assert.Equal(0, slots.tempBonusState);
	}

	[Fact]
	public void TheJackpotNeedsFiveOnOneActiveLine()
	{
		Start(1);
		Pays("Seven Bar Bell Plum Lemon", "JackPot JackPot JackPot JackPot Plum", "Plum Lemon Seven Bar Bell");
		Assert.False(slots.isJackPot);
		slots.DecreaseLines();
		// The five JackPots lie on the inverted V, which DecreaseLines has left inactive, and once
		// IncreaseLines brings it back the jackpot counts.
		Pays("Lemon Plum JackPot Bar Seven", "Bell JackPot Lemon JackPot Plum", "JackPot Bar Bell Lemon JackPot");
		Assert.False(slots.isJackPot);
		slots.IncreaseLines();
		Pays("Lemon Plum JackPot Bar Seven", "Bell JackPot Lemon JackPot Plum", "JackPot Bar Bell Lemon JackPot");
		Assert.True(slots.isJackPot);
	}

	[Fact]
	public void TheWinEffectsLightTheIconsOfTheWinningLineFromEitherSide()
	{
		foreach ((VegasSlots.PayoutOrder order, string middle, int[] reels) in new[] { (VegasSlots.PayoutOrder.fromLeft, "Plum Plum Plum Seven Bar", new[] { 0, 1, 2 }), (VegasSlots.PayoutOrder.fromRight, "Seven Bar Plum Plum Plum", new[] { 2, 3, 4 }) })
		{
			Start(1, Loses);
			slots.payoutOrder = order;
			Do("click SpinBtn");
			// The face is set while the spin runs, and after it the lit reels are the ones that
			// hold a sprite with a white material.
			Pays("Bell Lemon Bar Seven Bell", middle, "Lemon Seven Bell Bar Lemon");
			Do("wait 4.5");
			Assert.Equal(reels, Enumerable.Range(0, 5).Where(r => slots.reelInfo[r].slotOrder.Any(s => s.sprite.GetComponent<UnityEngine.SpriteRenderer>().material.color == UnityEngine.Color.white)));
		}
	}
}
