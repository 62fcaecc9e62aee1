/*
 * Checks the prize flow from end to end: a prize coin restored from an edited save is collected,
 * counted in PrizeManager's collection, shown in a popup, sold from the prize panel and kept
 * across a quit and restart. Every test begins with WinPrize, so its purse and counts carry into
 * the later steps.
 */
using UnityEngine;
using Xunit;

// Issue 5: prizes won, shown, sold, saved and restored.
public class PrizeTests
{
	// A prize coin of type 3, subtype 2 restored on the table, then collected.
	private static string WinPrize()
	{
		// The save holds zero-based values, so PrizeType 2 and PrizeSubType 1 are read back below
		// as Count[2][1] and shown on the label Prize3_2.
		Game.StartSaved(save => save.Replace("\"CoinType\": 0", "\"CoinType\": 10").Replace("\"PrizeType\": 0", "\"PrizeType\": 2").Replace("\"PrizeSubType\": 0", "\"PrizeSubType\": 1"));
		return Game.Run("hit CoinPrize(Clone) Receivecoin_Bet");
	}

	[Fact]
	public void WonPrizeIsCountedAndShownInThePopup()
	{
		string output = WinPrize();
		Assert.Equal(1, PrizeManager.instance.PrizeCollection.Count[2][1]);
		// The purse stays at the 49 left by the drop before the quit, so the prize coin scores one
		// point and pays no coin.
		Assert.Contains("coins 49 | score 1 ", Program.Status());
		Assert.True(Engine.FindAny("PrizePopup").activeSelf);
		Assert.Equal("TexturePrize3", Game.Get<UISprite>("PrizeText").spriteName);
		Assert.Equal("You won XXXX prize! Collect them all", Game.Get<GUIText>("PrizeWonText").text);
		Assert.Contains("Audio: Sound_PrizeCollected", output);
		// The popup shows a copy of the coin, which must carry no coin script, physics body,
		// collider or child objects.
		GameObject shown = Engine.FindAny("CoinPrize(Clone)(Clone)");
		Assert.Null(shown.GetComponent<CoinBase>());
		Assert.Null(shown.GetComponent<Rigidbody>());
		Assert.Null(shown.GetComponent<MeshCollider>());
		Assert.Empty(shown.transform);

		Game.Run("show MenuPanel");
		Assert.False(Engine.FindAny("PrizePopup").activeSelf);
		Game.Run("hide MenuPanel", "wait 2");
		Assert.False(Engine.FindAny("PrizePopup").activeSelf);
		Assert.Null(Engine.FindAny("CoinPrize(Clone)(Clone)"));
	}

	[Fact]
	public void SellingAHeldPrizePaysItsPriceAndOneNotHeldNothing()
	{
		WinPrize();
		Game.Run("show PrizePanel");
		Assert.Equal("1", Game.Get<UILabel>("Prize3_2").text);
		Game.Run("press Prize3_2 prizesAction", "press Sell SetPress");
		Assert.Equal("0", Game.Get<UILabel>("Prize3_2").text);
		Assert.Equal(0, PrizeManager.instance.PrizeCollection.Count[2][1]);
		Assert.Contains("coins 59 ", Program.Status());
		// Selling the same prize again, now at zero, and selling Prize1_1, never won, both leave
		// the purse at 59.
		Game.Run("press Sell SetPress", "press Prize1_1 prizesAction", "press Sell SetPress");
		Assert.Contains("coins 59 ", Program.Status());
	}

	[Fact]
	public void PrizeCollectionIsSavedAndRestored()
	{
		WinPrize();
		// The folder is taken before the quit so that the game can be started again on the save it
		// writes there.
		string folder = UnityEngine.Application.persistentDataPath;
		Game.Run("quit");
		Game.Do(() => Program.Start(folder));
		Assert.Equal(1, PrizeManager.instance.PrizeCollection.Count[2][1]);
	}
}
