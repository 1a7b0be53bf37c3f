/*
 * Checks the lobby scene, index 0: the machine list that OnGUI draws with its lock and paging, the
 * level buttons that unlock against the Level pref and then load their scene, the store's unpaid
 * and paid answers, the escape key that sets Host.quit, and Splash, which is still found at 5.9
 * seconds but not at 6.1.
 */
using UnityEngine;
using Xunit;

public class LobbyTests : Game
{
	[Fact]
	public void TheLobbyOpensAnUnlockedMachineLocksTheRestAndPages()
	{
		Start(0);
		Do("wait 0.2;click 370 495;wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("label \"Lock\" (355, 125, 40, 40)", Host.drawn);
		Assert.Contains("label \"Level 3\" (325, 95, 100, 50)", Host.drawn);
		Do("click 860 500;wait 0.02");
		Assert.Contains("button \"Slot6\" (220, 95, 100, 100)", Host.drawn);
		Do("click 80 500;click 270 495;wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelButtonsUnlockAtTheirLevelAndLoadTheirMachine()
	{
		Start(0);
		Assert.Equal("Reach Level 3 To Unlock!", Label("UnlockText2"));
		Assert.False(Button("Level2").isEnabled);
		PlayerPrefs.SetInt("Level", 3);
		Do("wait 0.1");
		Assert.Equal("Press to unlock!", Label("UnlockText2"));
		// The first tap only sets unlock_level_2 and stays in the lobby, and the second tap loads
		// scene 2.
		Do("tap Level2;wait 1.2");
		Assert.Equal(1, PlayerPrefs.GetInt("unlock_level_2"));
		Assert.Equal(0, Application.loadedLevel);
		Do("tap Level2;wait 1.2");
		Assert.Equal(2, Application.loadedLevel);
		// With every pref cleared, Level1 still loads scene 1, so the first level needs no unlock.
		PlayerPrefs.DeleteAll();
		Do("load 0;tap Level1;wait 1.2");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TheStoreAnswersUnpaidAndTheLevelStaysLocked()
	{
		Start(0);
		Do("tap Buy2;wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("unlock_level_2"));
		Assert.False(Button("Level2").isEnabled);
	}

	[Fact]
	public void APaidPurchaseUnlocksTheLevel()
	{
		Start(0);
		SoomlaShopHandler.answersPaid = true;
		try { Do("tap Buy2;wait 0.1"); }
		finally { SoomlaShopHandler.answersPaid = false; }
		Assert.True(Button("Level2").isEnabled);
		Do("tap Level2;wait 1.2");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void AndroidsBackButtonQuits()
	{
		Start(0);
		Do("key escape");
		Assert.True(Host.quit);
		// Host.quit is static and outlives the test, so it is set back here.
		Host.quit = false;
	}

	[Fact]
	public void TheDelayedDeactivatorsObjectGoesSixSecondsAfterItStarts()
	{
		Start(0);
		Do("wait 5.9");
		Assert.NotNull(GameObject.Find("Splash"));
		Do("wait 0.2");
		Assert.Null(GameObject.Find("Splash"));
	}
}
