using UnityEngine;

public class CoinManager : MonoBehaviour
{
	// One prefab for each CoinBase.CoinType, in that order.
	public GameObject[] CoinPrefabs;
	private Bell bell;

	private void Start()
	{
		this.bell = UnityEngine.Object.FindObjectOfType(typeof(Bell)) as Bell;
	}

	public CoinBase CreateCoin(int coinType, int prizeType, int prizeSubType, Vector3 position, Quaternion rotation)
	{
		GameObject coin = UnityEngine.Object.Instantiate(this.CoinPrefabs[coinType], position, rotation) as GameObject;
		CoinBase coinBase = coin.GetComponent<CoinBase>();
		coinBase.prizeType = (CoinBase.PrizeType)prizeType;
		coinBase.prizeSubType = (CoinBase.PrizeSubType)prizeSubType;
		return coinBase;
	}

	/// <summary>
	/// Pays a coin pushed off the front: experience, a coin to the purse or a prize, and a step of
	/// the bell's charge.
	/// </summary>
	public void OnCoinCollected(CoinBase coin)
	{
		switch (coin.cointType)
		{
			case CoinBase.CoinType.XP15:
				ScoreManager.instance.AddScore(15);
				break;
			case CoinBase.CoinType.XP30:
				ScoreManager.instance.AddScore(30);
				break;
			case CoinBase.CoinType.XP50:
				ScoreManager.instance.AddScore(50);
				break;
			case CoinBase.CoinType.CoinPrize:
				ScoreManager.instance.AddScore(1);
				PrizeManager.instance.AddPrize(coin);
				break;
			default:
				ScoreManager.instance.AddScore(1);
				ScoreManager.instance.SetPartyCoinsCount(1);
				break;
		}
		this.bell.CheckBell();
	}
}
