/*
 * Drives the machine scene, index 1, through clicks, cheat buttons and waits, then checks coins,
 * experience and spin counts in PlayerPrefs, the TextMesh and UILabel texts, reel positions,
 * playing animations and objects that appear or go. The coin figures start from the default of
 * 1000, or from the Coins a test sets, less each stake.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SlotTests : Game
{
	[Fact]
	public void ASpinStakesLinesTimesBetStopsTheReelsAndPaysTheLineWins()
	{
		Start(1);
		Do("click SpinBtn");
		// The line wins can already be read right after the click, but they are added to Coins
		// only once the reels have stopped.
		float won = Won;
		Assert.True(won > 0);
		// 995 is 1000 less a stake of 5 lines at a bet of 1, and Experience rises by the same 5.
		Assert.Equal((995f, 5f, 1), (Coins, PlayerPrefs.GetFloat("Experience"), PlayerPrefs.GetInt("spinned")));
		Assert.True(slots.spinning);
		Do("wait 4");
		Assert.False(slots.spinning);
		Assert.All(slots.reelInfo, r => Assert.Equal(r.targetPosition, r.reel.transform.position.y, 2));
		Assert.Equal(995 + won, Coins);
		Assert.Equal(won.ToString(), Text("TotalWin"));
	}

	[Fact]
	public void LinesAndBetStepUpAndDownAndWrapAtTheEnds()
	{
		Start(1);
		Do("click IncreaseLines");
		// Lines start at 5, so IncreaseLines wraps to 1; the two DecreaseLines then wrap to 5 and
		// step down to 4.
		Assert.Equal(("1", "1", "1"), (Text("LineCount"), Text("BetAmount"), Text("TotalBet")));
		Do("click DecreaseLines;click DecreaseLines");
		Assert.Equal(("4", "4"), (Text("LineCount"), Text("TotalBet")));
		Do("click DecreaseBet;click DecreaseBet;click DecreaseBet");
		Assert.Equal(("0.1", "0.4"), (Text("BetAmount"), Text("TotalBet")));
		// Below 0.1 the bet wraps to 50, making TotalBet 4 lines × 50 = 200, and IncreaseBet from
		// 50 wraps back to 0.1.
		Do("click DecreaseBet");
		Assert.Equal(("50", "200"), (Text("BetAmount"), Text("TotalBet")));
		Do("click IncreaseBet");
		Assert.Equal("0.1", Text("BetAmount"));
	}

	[Fact]
	public void MaxBetStakesTheMostLinesAndHighestBetTheCoinsCover()
	{
		Start(1, prefs: () => PlayerPrefs.SetFloat("Coins", 100));
		// With 100 coins, MaxBet picks 5 lines at 20, which stakes all 100 and starts the spin.
		Do("click DecreaseLines;click MaxBet");
		Assert.Equal(("5", "20"), (Text("LineCount"), Text("BetAmount")));
		Assert.Equal(0, Coins);
		Assert.True(slots.spinning);
	}

	[Fact]
	public void AutoSpinSpinsAgainAfterEachSpinUntilStopped()
	{
		Start(1);
		Do("click AutoSpin;wait 10");
		Assert.True(PlayerPrefs.GetInt("spinned") >= 3);
		Do("click StopAutoSpin;wait 6");
		int spins = PlayerPrefs.GetInt("spinned");
		// Once the spin that was running has settled, a further wait adds no spins, and AutoSpin
		// can be found again.
		Do("wait 6");
		Assert.Equal(spins, PlayerPrefs.GetInt("spinned"));
		Assert.NotNull(GameObject.Find("AutoSpin"));
	}

	[Fact]
	public void ScattersGiveFreeSpinsPlayedOneByOneAtNoCost()
	{
		Start(1, Loses, () => PlayerPrefs.SetFloat("Coins", 5));
		Do("click SpinBtn;click ScatterCheat;wait 2");
		// The 5 coins pay the first stake and leave 0, the cheat gives 3 free spins, and spinned
		// goes on to 1 + 3 = 4 without any more coins.
		Assert.Equal(("3", 0f), (Text("FreeSpinCount"), Coins));
		Do("wait 1");
		Assert.Equal(("2", 2), (Text("FreeSpinCount"), PlayerPrefs.GetInt("spinned")));
		Do("wait 20");
		Assert.Equal(4, PlayerPrefs.GetInt("spinned"));
		Assert.Null(GameObject.Find("FreeSpinsLeft"));
	}

	[Fact]
	public void TheBonusGameSpendsThePicksAndPaysTheirValues()
	{
		Start(1);
		Do("click SpinBtn;click BonusCheat;wait 5");
		Assert.Equal("3", Text("PicksLeft"));
		float before = Coins, picked = 0;
		for (int i = 0; i < 3; i++)
		{
			picked += Object.FindObjectsOfType<BoxCollider>().First(c => c.enabled && c.name == "Cherry").GetComponent<BonusObjectValue>().Value;
			Do("click Cherry");
		}
		Assert.Equal("0", Text("PicksLeft"));
		Do("wait 5");
		Assert.Equal(before + picked, Coins);
		Assert.NotNull(GameObject.Find("Reel 4"));
	}

	[Fact]
	public void TheJackpotPaysJackpotWinAndIsCounted()
	{
		Start(1);
		Do("click SpinBtn;click JackPotCheat");
		float won = Won;
		Do("wait 4");
		Assert.Equal(995 + won + slots.jackpotWin, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("JPcount"));
	}

	[Fact]
	public void WithTooFewCoinsNothingIsStakedTheShopOpensAndAutoSpinStops()
	{
		Start(1, Loses, () => PlayerPrefs.SetFloat("Coins", 5));
		Do("click AutoSpin;wait 5");
		// The 5 coins cover only the first auto spin; after that 0 coins stake nothing, so spinned
		// stays at 1, and SpinBtn and MaxBet play the Shop animation instead.
		Assert.Equal((1, 0f), (PlayerPrefs.GetInt("spinned"), Coins));
		Assert.NotNull(GameObject.Find("AutoSpin"));
		Animation shop = GameObject.Find("Shop").GetComponent<Animation>();
		foreach (string button in new[] { "SpinBtn", "MaxBet" })
		{
			shop.Stop();
			Do("click " + button);
			Assert.True(shop.isPlaying);
		}
		Assert.Equal(1, PlayerPrefs.GetInt("spinned"));
	}

	[Fact]
	public void TheLobbyButtonGoesBackToTheLobby()
	{
		Start(1);
		Do("click Lobby;wait 0.1");
		Assert.Equal("Lobby", Host.SceneName(Application.loadedLevel));
	}

	[Fact]
	public void ExperienceRaisesTheLevelPaysTheRewardAndTheCoinsCountUp()
	{
		Start(1, Loses, () => {
			PlayerPrefs.SetInt("Level", 2);
			PlayerPrefs.SetFloat("Experience", 1349);
			PlayerPrefs.SetFloat("LastLevelExperience", 1000);
			PlayerPrefs.SetFloat("ExperienceToLevel", 1350);
		});
		Do("click SpinBtn");
		// 1349 plus the 5 staked passes 1350, so Level 2 becomes 3, and 1995 is the 995 left after
		// the stake plus a reward of 1000, which CoinText counts up to.
		Assert.Equal((3, 1822f, 1995f), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetFloat("ExperienceToLevel"), Coins));
		Assert.True(GameObject.Find("LevelUpPopup").GetComponent<Animation>().isPlaying);
		Assert.Equal(("1,035.00", "3"), (Text("CoinText"), Label("LevelText")));
		Do("wait 0.1");
		Assert.Equal("1,235.00", Text("CoinText"));
		Do("wait 1");
		Assert.Equal("1,995.00", Text("CoinText"));
	}

	[Fact]
	public void TheAchievementsServiceIsToldTheSpinsCoinsAndLevel()
	{
		Start(1, Loses, () => PlayerPrefs.SetFloat("Experience", 999));
		Do("click SpinBtn;wait 4");
		// 999 plus 5 experience reaches level 2, and the 1495 coins reported are 500 above the 995
		// left after the stake.
		Assert.Equal((1, 1495, 2), (slots.arch.spins, slots.arch.coins, slots.arch.level));
	}

	[Fact]
	public void ThePopupOpensAfterExactlyFiftySpinsAndOnce()
	{
		Start(1, Loses, () => PlayerPrefs.SetInt("spinned", 48));
		Animation popup = GameObject.Find("VideoPopup").GetComponent<Animation>();
		Do("click SpinBtn;wait 4");
		Assert.False(popup.isPlaying);
		Do("click SpinBtn");
		Assert.True(popup.isPlaying);
		popup.Stop();
		// Back at 49, the next spin reaches 50 again, yet the popup stays shut, so it opens only
		// once.
		PlayerPrefs.SetInt("spinned", 49);
		Do("wait 4;click SpinBtn");
		Assert.False(popup.isPlaying);
	}

	[Fact]
	public void CreateLineMakesAnInactiveLineWithFiveSegments()
	{
		Start(1);
		slots.CreateLine();
		Do("wait 0.02");
		Transform line = GameObject.Find("LineManager").transform.GetChild(0);
		Assert.Equal(("NewLine", false, 5), (line.name, line.gameObject.activeSelf, line.childCount));
		Assert.All(Enumerable.Range(0, 5), i => Assert.NotNull(line.GetChild(i).GetComponent<LineRenderer>()));
	}

	[Fact]
	public void AChangedIconsPerReelRebuildsTheReelsAtTheNextFrame()
	{
		Start(1);
		slots.iconsPerReel = 25;
		Do("wait 0.02");
		// The first reel gets 25 icons and each reel after it 5 more.
		Assert.Equal(new[] { 25, 30, 35, 40, 45 }, slots.reelInfo.Select(r => r.slotOrder.Length));
	}
}
