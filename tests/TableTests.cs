/*
 * Checks play on the table: taps inside the drop zone, the five-slot tap bar and its refill, the
 * moving plate, the shakes from the bell and the giant coin, the timed free coin, and the save
 * written on quit. ShakeFrames steps Engine frames one at a time and counts how long the plate
 * stays off x = 0.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Issue 3: dropping coins, the tap bar, the plate, the shake, free coins, save and restore.
public class TableTests
{
	// Frames in which the plate stood off its line after the command.
	private static int ShakeFrames(string command)
	{
		Game.Run(command);
		int frames = 0;
		// The loop stops at 100 frames, so a plate that never returns gives 100 and the test does
		// not hang.
		while (Engine.FindAny("Plate").transform.position.x != 0f && frames < 100)
		{
			frames++;
			Engine.Frame(Program.FrameTime);
		}
		return frames;
	}

	[Fact]
	public void TapInsideTheZoneDropsACoinAndOutsideNothing()
	{
		Game.Start();
		Game.Run("tap 960 800");
		Assert.Equal("coins 49 | score 0 | level 1 | mode Playing | table 1 | bar 1", Program.Status());
		Assert.Equal(new Vector3(0f, 5f, 2f), GameManager.instance.CoinsList[0].transform.position);
		Assert.Equal("TapOff", Game.Get<UISprite>("TapSlot1").spriteName);
		Assert.True(Game.Get<TapZoneViewer>("TapZone").IsTouch);
		Game.Run("tap 960 100", "tap 200 800");
		Assert.Equal("coins 49 | score 0 | level 1 | mode Playing | table 1 | bar 1", Program.Status());
	}

	[Fact]
	public void EmptyPurseShowsTheShopAlertAndAFullBarDropsNothing()
	{
		// The 49 left after the drop is set to 0. The restored coin keeps the table count at 1,
		// and the tap shows the alert for about three seconds instead of dropping a coin.
		Game.StartSaved(save => save.Replace("\"CoinsCount\": \"49\"", "\"CoinsCount\": \"0\""));
		Game.Run("tap 960 800");
		Assert.True(Engine.FindAny("CoinAlert").activeSelf);
		Assert.Equal("coins 0 | score 0 | level 1 | mode Playing | table 1 | bar 0", Program.Status());
		Game.Run("wait 3.1");
		Assert.False(Engine.FindAny("CoinAlert").activeSelf);

		Game.Start();
		// Six taps drop only five coins because the sixth finds the bar full, which leaves 45
		// coins and bar 5.
		Game.Run("tap 960 800", "tap 960 800", "tap 960 800", "tap 960 800", "tap 960 800", "tap 960 800");
		Assert.Equal("coins 45 | score 0 | level 1 | mode Playing | table 5 | bar 5", Program.Status());
	}

	[Fact]
	public void TapBarComesBackAfterTheWait()
	{
		Game.Start();
		// Slots come back one at a time: at 1.9 s both are still used, at 2.0 s one returns, and
		// at 2.1 s the other returns.
		Game.Run("tap 960 800", "tap 960 800", "wait 1.9");
		Assert.Contains("bar 2", Program.Status());
		Game.Run("wait 0.1");
		Assert.Contains("bar 1", Program.Status());
		Game.Run("wait 0.1");
		Assert.Contains("bar 0", Program.Status());
		Assert.Equal("TapOn", Game.Get<UISprite>("TapSlot1").spriteName);
		Assert.False(Game.Get<TapZoneViewer>("TapZone").IsTouch);
	}

	[Fact]
	public void PlateMovesInPlayAndStandsStillInTheMenu()
	{
		Game.Start();
		Transform plate = Engine.FindAny("Plate").transform;
		float z = plate.position.z;
		Game.Run("wait 0.5");
		Assert.NotEqual(z, plate.position.z);
		Game.Run("show MenuPanel");
		z = plate.position.z;
		Game.Run("wait 0.5");
		Assert.Equal(z, plate.position.z);
	}

	[Fact]
	public void BellShakesAboveAThirdOnly()
	{
		Game.Start();
		// The first press shakes the plate for 20 frames and lowers the indicator to 0.2. At 0.2,
		// which is under a third, the next press causes no shake.
		Assert.Equal(20, ShakeFrames("press Bell SetPress"));
		Assert.Equal(0.2f, Game.Get<UISlider>("BellIndicator").value, 3);
		Assert.Equal(0, ShakeFrames("press Bell SetPress"));
	}

	[Fact]
	public void GiantCoinShakesOnItsFirstLandingOnly()
	{
		Game.StartSaved(save => save.Replace("\"CoinType\": 0", "\"CoinType\": 9"));
		// Type 9 restores as GiantCoin. Its first hit on the plate shakes for 10 frames, and the
		// next hit causes no shake.
		Assert.Equal(10, ShakeFrames("hit GiantCoin(Clone) Plate"));
		Assert.Equal(0, ShakeFrames("hit GiantCoin(Clone) Plate"));
	}

	[Fact]
	public void FreeCoinAfterItsPeriod()
	{
		Game.Start();
		Game.Run("wait 58");
		Assert.Contains("coins 50 ", Program.Status());
		string output = Game.Run("wait 2");
		Assert.Contains("coins 51 ", Program.Status());
		Assert.Contains("Audio: Sound_Regeneration", output);

		// Closed for over two periods: a coin for each whole period.
		Game.StartSaved(save => Regex.Replace(save, "\"LastExitTime\": \"[^\"]*\"", "\"LastExitTime\": \"" + DateTime.Now.AddSeconds(-130).ToString() + "\""));
		// An absence of 130 s holds two 60 s periods, so the purse goes from 49 after the drop to
		// 51. The 10 s left over leaves about 50 s until the next coin.
		Assert.Contains("coins 51 ", Program.Status());
		Assert.InRange(GameManager.instance.GetPauseTime(), 40f, 60f);
	}

	[Fact]
	public void QuitSavesTheTableAndANewStartRestoresIt()
	{
		string folder = Game.NewFolder();
		// The start removes an empty PlayerPrefs.txt from the folder and still opens the welcome
		// help window.
		File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), "");
		Game.Do(() => Program.Start(folder));
		Assert.False(File.Exists(Path.Combine(folder, "PlayerPrefs.txt")));
		Assert.True(Engine.FindAny("HelpWindow").activeSelf);
		Assert.Equal(GameManager.GameMode.Welcome, GameManager.instance.gameMode);
		Game.Run("press HelpButton OnHelpWindowPress", "tap 700 800", "tap 1200 800", "quit");
		string save = File.ReadAllText(Path.Combine(folder, "PlayerData.txt"));
		Assert.Contains("\"CoinsCount\": \"48\"", save);
		Assert.Contains("\"CoinName\": \"Coin 1\"", save);
		// The tap bar is not restored, so its two used slots are expected to come back as bar 0.
		string status = Program.Status().Replace("bar 2", "bar 0");
		Vector3 coin = GameManager.instance.CoinsList[1].transform.position;

		Game.Do(() => Program.Start(folder));
		// A start on an existing save keeps the help window closed and puts each coin back where
		// it was.
		Assert.False(Engine.FindAny("HelpWindow").activeSelf);
		Assert.Equal(status, Program.Status());
		Assert.Equal(coin, GameManager.instance.CoinsList[1].transform.position);
	}
}
