/*
 * Checks the first start, the aspect-ratio helper, the help window and the menu buttons against
 * the printed output and the scene's objects.
 */
using UnityEngine;
using Xunit;

// Issue 2: the start, help and menu.
public class StartTests
{
	[Fact]
	public void StartLoadsMainGameAndKeepsAppMenu()
	{
		string output = Game.Start();
		Assert.Contains("Unity : AppMenu.Start()", output);
		Assert.Contains("Aspect ratio is 16:9 (Resolution: 1920x1080)", output);
		Assert.NotNull(GameObject.Find("AppMenu"));
		Assert.NotNull(GameObject.Find("InfoViewPanel"));
		Assert.Null(GameObject.Find("AsyncLevelLoad"));
		// GameManager.instance is a Unity object, so Assert.True uses its implicit bool
		// conversion, which is true only while the object exists and is not destroyed.
		Assert.True(GameManager.instance);
	}

	[Theory]
	[InlineData(1920, 1080, 16f, 9f)]
	[InlineData(1280, 800, 8f, 5f)]
	public void AspectRatioIsTheSmallestWholeRatio(int width, int height, float x, float y)
	{
		// The expected values are each side divided by the greatest common divisor: 1920x1080
		// divided by 120 gives 16:9, and 1280x800 divided by 160 gives 8:5.
		Vector2 ratio = AspectRatio.GetAspectRatio(width, height);
		Assert.Equal(x, ratio.x);
		Assert.Equal(y, ratio.y);
	}

	[Fact]
	public void HelpWindowOpensHoldsTapsAndCloses()
	{
		Game.Start();
		Game.Run("press HelpButton OnHelpButtonpress", "tap 960 800");
		Assert.True(Engine.FindAny("HelpWindow").activeSelf);
		// While the help window is open, a tap drops nothing: the purse stays at 50 and the mode
		// stays Welcome.
		Assert.Equal("coins 50 | score 0 | level 1 | mode Welcome | table 0 | bar 0", Program.Status());
		Game.Run("press HelpButton OnHelpWindowPress");
		Assert.False(Engine.FindAny("HelpWindow").activeSelf);
		Assert.Equal(GameManager.GameMode.Playing, GameManager.instance.gameMode);
	}

	[Fact]
	public void MenuHidesMarkersShowsLinkedObjectsAndReachesAdManager()
	{
		Game.Start();
		string output = Game.Run("show MenuPanel", "press Facebook SetPress", "press MoreGames SetPress", "press GameCenter SetPress", "press FreeGames SetPress");
		Assert.False(Engine.FindAny("NotifyOn").activeSelf);
		Assert.False(Engine.FindAny("NotifyOff").activeSelf);
		Assert.True(Engine.FindAny("MenuShade").activeSelf);
		// The Game Center press prints two lines, so the four presses give five lines, in the
		// order the buttons were pressed.
		Assert.Equal(new[] { "AdManager: post to Facebook", "AdManager: show more games", "AdManager: show the Game Center leaderboard", "AdManager: get the Game Center data", "AdManager: show free games" }, output.TrimEnd().Split('\n'));
		Game.Run("hide MenuPanel");
		Assert.False(Engine.FindAny("MenuShade").activeSelf);
	}
}
