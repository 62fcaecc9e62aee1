/*
 * Keeps the purse, score and level as the integer texts of their labels, and turns points into
 * levels. AddScore adds the points and, once the score reaches level × LevelPoints, raises the
 * level, opens the level-up view and plays its sound. It then redraws the bar.
 */
using System;
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	public static ScoreManager instance;
	// The labels' texts are plain integers.
	public UILabel CoinsCount;
	public UILabel Score;
	public UILabel Level;
	public UISlider LevelBar;
	public LevelUpView levelUpView;
	// Points for one level.
	public int LevelPoints = 100;

	private void Awake()
	{
		instance = this;
	}

	public void SetPartyCoinsCount(int count)
	{
		this.CoinsCount.text = (Convert.ToInt32(this.CoinsCount.text) + count).ToString();
	}

	public void AddScore(int points)
	{
		int score = Convert.ToInt32(this.Score.text) + points;
		int level = Convert.ToInt32(this.Level.text);
		this.Score.text = score.ToString();
		if (score >= level * this.LevelPoints)
		{
			// The level jumps straight to the one the score has reached: from level 1, a score of
			// 250 gives level 3 with a single level-up.
			this.Level.text = (score / this.LevelPoints + 1).ToString();
			this.levelUpView.gameObject.SetActive(true);
			SoundManager.instance.AudioPlay(SoundManager.SoundType.Sound_Levelup);
		}
		this.InitLevelBar();
	}

	// The score's progress within its level.
	public void InitLevelBar()
	{
		int level = Convert.ToInt32(this.Level.text);
		// Example: level 2 with a score of 125 gives (125 - 100) / 100 = 0.25.
		this.LevelBar.value = (float)(Convert.ToInt32(this.Score.text) - (level - 1) * this.LevelPoints) / this.LevelPoints;
	}
}
