/*
 * Checks that the bonus button and the money messages keep the saved "money" preference and the
 * scene player's money in step. Each test gets a fresh TestScene from the field initializer. The
 * bonus tests build a button with Bonus and feed clicks through EngineHost frames. The casino test
 * lets sc_casino_play move "casino_money" into the player's total.
 */
using UnityEngine;
using Xunit;

public class BonusAndMoneyTests
{
	TestScene scene = new TestScene();

	/// <summary>
	/// The rect is given in unscaled units, and the first test expects it to be scaled to the
	/// screen before clicks are tested against it.
	/// </summary>
	buttonBonusScript Bonus()
	{
		buttonBonusScript bonus = new GameObject("Bonus").AddComponent<buttonBonusScript>();
		bonus.buttonPositionDimension = new Rect(200, 10, 100, 50);
		bonus.gameName = "other_game";
		bonus.gameURL = "http://example.com/other";
		return bonus;
	}

	[Fact]
	public void AClickInTheScaledBonusButtonOpensTheGameOnceAndAdds500()
	{
		PlayerPrefs.SetInt("money", 100);
		Bonus();
		// The screen size is set before the first frame so the button's scaled rect is in place
		// before any click.
		Screen.width = 960; Screen.height = 640;
		EngineHost.Frame();
		EngineHost.Click(new Vector2(250, 30)); // inside the rect only if it were not scaled
		EngineHost.Frame();
		Assert.Null(EngineHost.LastOpenedURL);
		EngineHost.Click(new Vector2(500, 40));
		EngineHost.Frame();
		Assert.Equal("http://example.com/other", EngineHost.LastOpenedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("other_game"));
		// 100 saved plus the 500 bonus; the second click below leaves 600, so the bonus is paid
		// only once per saved game flag.
		Assert.Equal(600, PlayerPrefs.GetInt("money"));
		EngineHost.Click(new Vector2(500, 40));
		EngineHost.Frame();
		Assert.Equal(600, PlayerPrefs.GetInt("money"));
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void WithoutSavedMoneyTheBonusStartsItAt500()
	{
		Bonus();
		// At the default screen size this point lies inside the rect, and with nothing saved the
		// money goes from 0 to 500.
		EngineHost.Click(new Vector2(250, 30));
		EngineHost.Frame();
		Assert.Equal(500, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void MoneyAddAddsToTheSavedMoney()
	{
		PlayerPrefs.SetInt("money", 100);
		EngineHost.Frame();
		Assert.Equal(100, scene.player_sc.money);
		PlayerPrefs.SetInt("money", 1000); // saved elsewhere, e.g. by the bonus button
		// MoneyAdd must reread the saved 1000 rather than the 100 read at the first frame: 1000 -
		// 300 = 700.
		scene.game.SendMessage("MoneyAdd", -300);
		Assert.Equal(700, scene.player_sc.money);
		Assert.Equal(700, PlayerPrefs.GetInt("money"));
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void CasinoWinningsAreCreditedOnceAndZeroed()
	{
		PlayerPrefs.SetInt("money", 100);
		PlayerPrefs.SetInt("casino_money", 700);
		new GameObject("Casino").AddComponent<sc_casino_play>();
		EngineHost.Run(0.1f);
		// 100 saved plus 700 winnings gives 800, and the winnings key is zeroed so they are not
		// credited twice.
		Assert.Equal(800, scene.player_sc.money);
		Assert.Equal(0, PlayerPrefs.GetInt("casino_money"));
		TestScene.NoScriptErrors();
	}
}
