/*
 * Keeps the count of each prize held and turns prizes into coins. AddPrize bumps
 * Count[type][subtype], opens the prize view with the 1-based texture number and updates the prize
 * text. SellPrize trades one held prize for Price coins and does nothing when that count is zero.
 */
using UnityEngine;

public class PrizeManager : MonoBehaviour
{
	public static PrizeManager instance;
	public PrizeRootTypeList PrizeCollection = new PrizeRootTypeList();
	// Coins paid for one sold prize.
	public int Price = 10;
	public PrizeCollectView PrizeView;
	public InitPrizeText PrizeText;

	private void Awake()
	{
		instance = this;
	}

	public void AddPrize(CoinBase coin)
	{
		this.PrizeCollection.Count[(int)coin.prizeType][(int)coin.prizeSubType]++;
		this.PrizeView.gameObject.SetActive(true);
		this.PrizeView.VievPrizeTexture((int)coin.prizeType + 1, coin.gameObject);
		this.PrizeText.SetText();
	}

	public void SellPrize(int type, int subType)
	{
		if (this.PrizeCollection.Count[type][subType] > 0)
		{
			this.PrizeCollection.Count[type][subType]--;
			ScoreManager.instance.SetPartyCoinsCount(this.Price);
			if (InitPrizePanelData.instance)
			{
				InitPrizePanelData.instance.ShowCounts();
			}
		}
	}
}
