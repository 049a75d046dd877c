/*
 * Drives a Purchaser wired to its own window, player and car input, minimap and MobileInput
 * objects, pressing its buttons the way a player would. Each test gets a fresh engine from the
 * TestScene field first, and then the constructor clears the Purchaser's static store references
 * and builds the shop on top. The tests check that the window pauses the game and gives back the
 * input that was on. They also check that money changes only on a purchase answered paid, and that
 * nothing is bought before the shop has run a frame.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests
{
	TestScene scene = new TestScene();
	Purchaser shop;
	GameObject window, player_input, car_input, minimap;

	public ShopTests()
	{
		// The store reference is static: a fresh game starts without one.
		typeof(Purchaser).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(Purchaser).GetField("m_StoreExtensionProvider", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameObject canvas = new GameObject("Shop");
		shop = canvas.AddComponent<Purchaser>();
		shop.ShowButton = TestScene.Child(canvas, "show").AddComponent<gui_button2>();
		shop.HideButton = TestScene.Child(canvas, "hide").AddComponent<gui_button2>();
		shop.BuyButtons = new gui_button2[5];
		for (int i = 0; i < 5; i++) shop.BuyButtons[i] = TestScene.Child(canvas, "buy" + i).AddComponent<gui_button2>();
		window = new GameObject("Window");
		// The window starts closed and car input starts off, so the show test can see both of them
		// change.
		window.SetActive(false);
		player_input = new GameObject("PlayerInput");
		car_input = new GameObject("CarInput");
		car_input.SetActive(false);
		minimap = new GameObject("Minimap");
		shop.Window = window; shop.PlayerInput = player_input; shop.CarInput = car_input;
		shop.MobileInput = scene.mobile_input; shop.Minimap = minimap;
	}

	[Fact]
	public void ShowButtonPausesAndOpensTheWindowHideButtonRestoresTheInputThatWasOn()
	{
		EngineHost.Frame();
		// The inputs are swapped after the starting state, so the hide button must restore what
		// was on at show time, not what the constructor set.
		car_input.SetActive(true);
		player_input.SetActive(false);
		TestScene.Touch(shop.ShowButton);
		Assert.Equal(0, Time.timeScale);
		Assert.True(window.activeSelf);
		Assert.False(minimap.activeSelf);
		Assert.False(car_input.activeSelf);
		Assert.False(scene.mobile_input.activeSelf);

		TestScene.Touch(shop.HideButton);
		Assert.Equal(1, Time.timeScale);
		Assert.False(window.activeSelf);
		Assert.True(minimap.activeSelf && scene.mobile_input.activeSelf);
		Assert.True(car_input.activeSelf);
		Assert.False(player_input.activeSelf);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void ABuyButtonIsAnsweredUnpaidAndTheMoneyStays()
	{
		PlayerPrefs.SetInt("money", 300);
		EngineHost.Frame();
		TestScene.Touch(shop.BuyButtons[0]);
		// No paid answer was queued, so the purchase is answered unpaid; the extra frame gives
		// that answer time to land before the money is read.
		EngineHost.Frame();
		Assert.Equal(300, scene.player_sc.money);
		Assert.Equal(300, PlayerPrefs.GetInt("money"));
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(0, 10000)]
	[InlineData(4, 1000000)]
	public void APaidPurchaseSendsMoneyAddToGame(int button, int amount)
	{
		PlayerPrefs.SetInt("money", 300);
		EngineHost.Frame();
		UnityPurchasing.AnswerNextPurchasePaid();
		TestScene.Touch(shop.BuyButtons[button]);
		// The money is read right after the release, with no frame between, so the paid answer
		// must credit it during the touch: 300 + 10000 for button 0.
		Assert.Equal(300 + amount, scene.player_sc.money);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void BeforeTheStoreIsSetUpNothingIsBought()
	{
		PlayerPrefs.SetInt("money", 300);
		UnityPurchasing.AnswerNextPurchasePaid();
		// No frame has run, so the shop has not set itself up, and the queued paid answer must not
		// reach the money.
		shop.Buy10k();
		Assert.Equal(300, PlayerPrefs.GetInt("money"));
	}
}
