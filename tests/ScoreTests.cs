/*
 * Checks how collected and lost coins change the purse, score, tap bar and level, through the
 * one-line Program.Status and the UI sliders. Several tests start from a save edited after one
 * drop, so their purse starts at 49.
 */
using UnityEngine;
using Xunit;

// Issue 4: coins collected and lost, the purse, score and levels.
public class ScoreTests
{
	[Fact]
	public void CollectedCoinPaysAndLostCoinDoesNot()
	{
		Game.Start();
		Game.Run("tap 960 800");
		string output = Game.Run("hit Normal(Clone) Receivecoin_Bet");
		// The tap costs one coin, from 50 to 49, and collecting that coin pays it back and scores
		// 1. The table empties, but the bar slot stays used.
		Assert.Equal("coins 50 | score 1 | level 1 | mode Playing | table 0 | bar 1", Program.Status());
		Assert.Contains("Audio: Sound_CoinCollected", output);
		Assert.Null(Engine.FindAny("Normal(Clone)"));
		Assert.True(Game.Get<UISlider>("BellIndicator").value > 0.5f);

		// A lost coin pays nothing, so a second drop leaves 49 coins and fills a second bar slot.
		Game.Run("tap 960 800", "hit Normal(Clone) ReceiveFailedcoin_Bet");
		Assert.Equal("coins 49 | score 1 | level 1 | mode Playing | table 0 | bar 2", Program.Status());
		Assert.Null(Engine.FindAny("Normal(Clone)"));
	}

	[Fact]
	public void ExperienceCoinPaysItsPointsAndNoCoin()
	{
		Game.StartSaved(save => save.Replace("\"CoinType\": 0", "\"CoinType\": 6"));
		string output = Game.Run("hit XP15(Clone) Receivecoin_Bet");
		// Type 6 restores as XP15: it scores 15 but leaves the purse at 49.
		Assert.Equal("coins 49 | score 15 | level 1 | mode Playing | table 0 | bar 0", Program.Status());
		Assert.Contains("Audio: Sound_BonusXPCollected", output);
	}

	[Fact]
	public void ReachingTheNextLevelRaisesItAndShowsTheView()
	{
		Game.StartSaved(save => save.Replace("\"Score\": \"0\"", "\"Score\": \"99\""));
		string output = Game.Run("hit Normal(Clone) Receivecoin_Bet");
		// Score 99 plus one collected coin gives 100, which reaches level 2, and the level bar
		// starts again at zero.
		Assert.Contains("score 100 | level 2 ", Program.Status());
		Assert.Equal(0f, Game.Get<UISlider>("LevelBar").value);
		Assert.Contains("Audio: Sound_Levelup", output);
		Game.Run("wait 1");
		Assert.True(Engine.FindAny("LevelUp").activeSelf);
		// One second in, the level-up view is visible and still small; 2.1 seconds later it is
		// hidden.
		Assert.InRange(Engine.FindAny("LevelUp").transform.localScale.x, 0.1f, 0.3f);
		Game.Run("wait 2.1");
		Assert.False(Engine.FindAny("LevelUp").activeSelf);
	}

	[Fact]
	public void LevelUpWithItsClipUnassignedStillSetsTheBar()
	{
		Game.StartSaved(save => save.Replace("\"Score\": \"0\"", "\"Score\": \"99\""));
		SoundManager.instance.LevelUp = null;
		string output = Game.Run("hit Normal(Clone) Receivecoin_Bet");
		Assert.Contains("score 100 | level 2 ", Program.Status());
		Assert.Equal(0f, Game.Get<UISlider>("LevelBar").value);
		Assert.DoesNotContain("Error", output);
	}

	[Fact]
	public void LevelBarIsSetOnRestore()
	{
		Game.StartSaved(save => save.Replace("\"Score\": \"0\"", "\"Score\": \"150\"").Replace("\"Level\": \"1\"", "\"Level\": \"2\""));
		Assert.Equal(0.5f, Game.Get<UISlider>("LevelBar").value);
	}
}
