/*
 * Checks the spin wheel's payout and which language file Localisation loads. The wheel test steps
 * frames and fires the Pointer trigger by hand, and the language test reads the loaded XML root
 * through reflection.
 */
using System.Globalization;
using System.Reflection;
using System.Xml;
using UnityEngine;
using Xunit;

// Issue 6: the spin wheel and the language files.
public class SpinTests
{
	[Fact]
	public void StoppedWheelPaysTheNextSectorOnce()
	{
		Game.Start();
		Transform wheel = Engine.FindAny("Wheel").transform;
		Game.Run("show SpinWheelView", "press SpinStart SetPress");
		Assert.Equal(GameManager.GameMode.ViewMenu, GameManager.instance.gameMode);
		float turned = wheel.rotation.z;
		// While the wheel is turning, the pointer passing sector 50 pays nothing.
		Game.Run("wait 0.1", "trigger Pointer 50");
		Assert.NotEqual(turned, wheel.rotation.z);
		Assert.Contains("coins 50 ", Program.Status());

		Game.Run("press SpinStop SetPress");
		turned = wheel.rotation.z;
		Game.Run("wait 0.1", "trigger Pointer 50");
		Assert.Equal(turned, wheel.rotation.z);
		// Once the wheel is stopped, the next trigger pays its 50, taking the purse from 50 to
		// 100. A later trigger for 100 pays nothing.
		Assert.Contains("coins 100 ", Program.Status());
		Assert.Equal("50", Game.Get<UILabel>("SpinWin").text);
		Game.Run("trigger Pointer 100");
		Assert.Contains("coins 100 ", Program.Status());
	}

	private static string Loaded()
	{
		XmlElement root = (XmlElement)typeof(Localisation).GetField("rootElement", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		return root.GetAttribute("name");
	}

	[Fact]
	public void LanguageFileFollowsTheSystemLanguageOrTheManualState()
	{
		// The UI culture is process-wide, so the finally block restores it even when an assertion
		// fails.
		CultureInfo culture = CultureInfo.CurrentUICulture;
		try
		{
			CultureInfo.CurrentUICulture = new CultureInfo("en-US");
			Game.Start();
			Assert.Equal("English", Loaded());
			CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
			Game.Start();
			Assert.Equal("Russian", Loaded());
			// With the state set to Manual and Start sent again, English loads even though the
			// culture is still Russian.
			Localisation.local.state = Localisation.State.Manual;
			Engine.Send(Localisation.local, "Start", null);
			Assert.Equal("English", Loaded());
		}
		finally
		{
			CultureInfo.CurrentUICulture = culture;
		}
	}
}
