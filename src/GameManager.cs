/*
 * Runs the main game's plate and timers, and carries the game's state across sessions. Awake
 * publishes the instance and records where the plate rests. Start shows the welcome window on a
 * first play, or else restores the purse, score, level, prizes and coins from SaveManager; it then
 * sets the level bar. Each Update swings the plate along z, shakes it along x for a counted number
 * of frames, refills the tap bar after a quiet wait, and pays a free coin every FreeCoinTime
 * seconds. OnApplicationQuit hands this object, the score texts and the prize counts to
 * SaveManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	// Same order as SetGameMode.SetMode.
	public enum GameMode
	{
		Welcome,
		Playing,
		ViewMenu,
	}

	public static GameManager instance;
	public static bool pausePlate;
	public GameMode gameMode = GameMode.Playing;
	// True means sound on.
	public bool Mute = true;
	[HideInInspector]
	public int VibroCollisionCount;
	[HideInInspector]
	public List<CoinBase> CoinsList = new List<CoinBase>();

	public Transform MainBet;
	public float PlateSpeed = 1f;
	public float PlateDistance = 1f;
	public float VibroAmplitude = 0.1f;
	public TapZoneViewer TapZone;
	public TapManager tapManager;
	// Seconds without a tap before the tap bar fills again.
	public float WaitTime = 2f;
	public GameObject CoinAlert;
	public GameObject WelcomeWindow;
	// Seconds for one free coin.
	public float FreeCoinTime = 60f;

	/// <summary>
	/// Set once in Awake from MainBet, so MainBet must be assigned before this object wakes. Every
	/// Update places the plate relative to this point.
	/// </summary>
	private Vector3 platePosition;
	private float plateTime;
	private int vibroFrames;
	private float waitTime;
	private bool waiting;
	private float pauseTime;

	private void Awake()
	{
		instance = this;
		this.platePosition = this.MainBet.position;
		// A fresh game waits a full FreeCoinTime for its first free coin. Restore replaces this
		// value with the saved countdown.
		this.pauseTime = this.FreeCoinTime;
	}

	private void Start()
	{
		SaveManager saveManager = SaveManager.saveManager;
		if (saveManager.Convert())
		{
			saveManager.DeleteData();
		}
		if (saveManager.FirstPlay())
		{
			this.WelcomeWindow.SetActive(true);
		}
		else
		{
			this.Restore(saveManager.LoadData());
		}
		ScoreManager.instance.InitLevelBar();
	}

	private void Restore(UserData1 data)
	{
		ScoreManager scoreManager = ScoreManager.instance;
		CoinManager coinManager = UnityEngine.Object.FindObjectOfType(typeof(CoinManager)) as CoinManager;
		this.Mute = data.Mute;
		scoreManager.Level.text = data.Level;
		scoreManager.CoinsCount.text = data.CoinsCount;
		scoreManager.Score.text = data.Score;
		if (data.PrizeCollection != null)
		{
			PrizeManager.instance.PrizeCollection = data.PrizeCollection;
		}
		foreach (CoinData coin in data.Coins)
		{
			Vector3 position = new Vector3(coin.PositionX, coin.PositionY, coin.PositionZ);
			Quaternion rotation = new Quaternion(coin.RotationX, coin.RotationY, coin.RotationZ, coin.RotationW);
			this.AddCon(coinManager.CreateCoin(coin.CoinType, coin.PrizeType, coin.PrizeSubType, position, rotation));
		}
		// The free-coin countdown went on while the game was closed.
		this.pauseTime = data.PauseTime - (float)(DateTime.Now - DateTime.Parse(data.LastExitTime)).TotalSeconds;
		if (this.pauseTime <= 0f)
		{
			// Worked example: a saved PauseTime of 20 and 150 seconds away give -130. Then periods
			// = 130 / 60 truncated + 1 = 3, so the purse gains 3 coins and the countdown becomes
			// -130 + 180 = 50.
			int periods = (int)(-this.pauseTime / this.FreeCoinTime) + 1;
			scoreManager.SetPartyCoinsCount(periods);
			this.pauseTime += periods * this.FreeCoinTime;
		}
	}

	private void Update()
	{
		if (!pausePlate)
		{
			this.plateTime += Time.deltaTime;
		}
		float shake = 0f;
		if (this.vibroFrames > 0)
		{
			// The sign flips each frame: a VibroCollisionCount of 4 gives +A, -A, +A, -A and then
			// no shake.
			shake = this.vibroFrames % 2 == 0 ? this.VibroAmplitude : -this.VibroAmplitude;
			this.vibroFrames--;
		}
		// The z swing follows a sine of plateTime, so pausePlate freezes the swing while a shake
		// still moves x. At the defaults one full swing takes about 6.3 seconds.
		this.MainBet.position = new Vector3(this.platePosition.x + shake, this.platePosition.y, this.platePosition.z + Mathf.Sin(this.plateTime * this.PlateSpeed) * this.PlateDistance);

		if (this.waiting)
		{
			this.waitTime += Time.deltaTime;
			// SetZeroWait restarts this count on every tap, so the bar refills only after WaitTime
			// seconds without one.
			if (this.waitTime >= this.WaitTime)
			{
				this.waiting = false;
				this.tapManager.StartCoroutine(this.tapManager.EnableBar());
				this.SetTapZoneState(true);
			}
		}

		this.pauseTime -= Time.deltaTime;
		if (this.pauseTime <= 0f)
		{
			// Adding FreeCoinTime, rather than resetting to it, keeps the leftover time. At most
			// one coin is paid per frame.
			this.pauseTime += this.FreeCoinTime;
			ScoreManager.instance.SetPartyCoinsCount(1);
			SoundManager.instance.AudioPlay(SoundManager.SoundType.Sound_Regeneration);
		}
	}

	private void OnApplicationQuit()
	{
		ScoreManager scoreManager = ScoreManager.instance;
		ScoreData scoreData = new ScoreData();
		scoreData.Level = scoreManager.Level.text;
		scoreData.CoinsCount = scoreManager.CoinsCount.text;
		scoreData.Score = scoreManager.Score.text;
		SaveManager.saveManager.SaveData(this, scoreData, PrizeManager.instance.PrizeCollection);
	}

	// Shakes the plate for VibroCollisionCount frames.
	public void VibrateMainBet()
	{
		this.vibroFrames = this.VibroCollisionCount;
	}

	public void AddCon(CoinBase coin)
	{
		this.CoinsList.Add(coin);
	}

	public void RemoveCoin(CoinBase coin)
	{
		this.CoinsList.Remove(coin);
	}

	public void SetTapZoneState(bool state)
	{
		this.TapZone.SetTouch(state);
	}

	// Restarts the wait after a tap.
	public void SetZeroWait()
	{
		this.waitTime = 0f;
		this.waiting = true;
	}

	public void ShopAlertView()
	{
		this.CoinAlert.SetActive(true);
	}

	// Seconds left until the next free coin.
	public float GetPauseTime()
	{
		return this.pauseTime;
	}
}
