/*
 * Gives a coin a category and a prize identity, and reacts to physics contacts. Normal coins play
 * a table sound once. Coins touching an object whose name contains Receivecoin_Bet are reported to
 * the coin manager, play their type's sound, and are removed and destroyed. Coins touching
 * ReceiveFailedcoin_Bet are removed and destroyed without being reported. Giant coins trigger one
 * vibration and one shake sound until EnableGiantProcessed resets the flag. Manager references are
 * found by type in Start.
 */
using System;
using UnityEngine;

public class CoinBase : MonoBehaviour
{
	public enum CoinType
	{
		Normal,
		BonusCoin1,
		CoinWall,
		CoinShower,
		CoinGift,
		BonusCoinGiant,
		XP15,
		XP30,
		XP50,
		GiantCoin,
		CoinPrize
	}

	public enum PrizeType
	{
		Prize1,
		Prize2,
		Prize3,
		Prize4,
		Prize5,
		Prize6,
		Prize7,
		Prize8,
		Prize9,
		Prize10
	}

	public enum PrizeSubType
	{
		PrizeSub_1,
		PrizeSub_2,
		PrizeSub_3,
		PrizeSub_4
	}
	
	public CoinType cointType;
	public PrizeType prizeType;
	public PrizeSubType prizeSubType;
	private bool isCollision;
	[HideInInspector]
	public bool soundIsPlay;
	/// <summary>
	/// Stops repeated contacts from re-triggering the giant-coin vibration;
	/// EnableGiantProcessed(false) rearms it.
	/// </summary>
	private bool collisionProcessed;
	private GameManager gameManager;
	private SoundManager soundManager;
	private CoinManager coinManager;
	
	private void Start()
	{
		gameManager = UnityEngine.Object.FindObjectOfType(typeof(GameManager)) as GameManager;
		if (gameManager == null)
		{
			Debug.LogError("GameManager is not found!");
		}
		soundManager = UnityEngine.Object.FindObjectOfType(typeof(SoundManager)) as SoundManager;
		if (soundManager == null)
		{
			Debug.LogError("SoundManager is not found!");
		}
		coinManager = UnityEngine.Object.FindObjectOfType(typeof(CoinManager)) as CoinManager;
		if (coinManager == null)
		{
			Debug.LogError("CoinManager is not found!");
		}
		if (this.cointType == CoinType.GiantCoin)
		{
		}
		else if (this.cointType == CoinType.CoinPrize)
		{
		}
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		if (this.cointType == CoinType.Normal)
		{
			if (soundManager != null)
			{
				if (!this.soundIsPlay)
				{
					this.soundIsPlay = true;
					soundManager.PlayPointSound(SoundManager.SoundType.Sound_CoinOnTable, base.transform.position);
				}
			}
		}
		// The outcome depends on a substring of the hit object's name; ReceiveFailedcoin_Bet does
		// not contain Receivecoin_Bet, so the two branches never overlap.
		if (collision.gameObject.name.Contains("Receivecoin_Bet"))
		{
			// If there is no coin manager, the coin is neither credited nor destroyed on this
			// contact.
			if (coinManager)
			{
				coinManager.OnCoinCollected(this);
				soundManager.PlayPointSound(soundManager.GetSoundTypeOfCoin(this), base.transform.position);
				this.gameManager.RemoveCoin(this);
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		else if (collision.gameObject.name.Contains("ReceiveFailedcoin_Bet"))
		{
			this.gameManager.RemoveCoin(this);
			UnityEngine.Object.Destroy(base.gameObject);
		}
		// This runs after the receiver checks; Destroy is deferred to the end of the frame, so a
		// giant coin that was just collected still vibrates on the same contact.
		if (this.cointType == CoinType.GiantCoin)
		{
			if (!this.collisionProcessed)
			{
				this.collisionProcessed = true;
				this.gameManager.VibroCollisionCount = 10;
				this.gameManager.VibrateMainBet();
				if (soundManager != null)
				{
					if (!this.soundIsPlay)
					{
						this.soundIsPlay = true;
						SoundManager.instance.PlayPointSound(SoundManager.SoundType.Sound_Shake, base.transform.position);
					}
				}
			}
		}
	}
	
	public void EnableParticle(bool enable)
	{
		// Child objects are looked up by name; either one may be absent, and each one found has
		// its particle emission switched.
		Transform particle = base.transform.Find("BonusParticle");
		if (particle != null)
		{
			particle.gameObject.particleSystem.enableEmission = enable;
		}
		particle = base.transform.Find("PrizeParticle");
		if (particle != null)
		{
			particle.gameObject.particleSystem.enableEmission = enable;
		}
	}
	
	public void EnableGiantProcessed(bool enable)
	{
		this.collisionProcessed = enable;
	}
}
