/*
 * Checks sc_factory's buy-and-income cycle for a trigger factory with index 2, whose saved keys
 * are "factory2" and "factory_money2". The man standing in the trigger, through TestScene.Stay,
 * shows the buy prompt with the price. StayAndPressBuy holds the buy button down across a stay and
 * a frame. A purchase pays, saves ownership and swaps the ruin and icon for the working ones. A
 * later stay collects the income the factory has gathered and saved.
 */
using UnityEngine;
using Xunit;

public class FactoryTests
{
	TestScene scene = new TestScene();
	sc_factory factory;

	public FactoryTests()
	{
		GameObject go = new GameObject("factory");
		go.AddComponent<BoxCollider>().isTrigger = true;
		factory = go.AddComponent<sc_factory>();
		factory.index = 2;
		factory.player_sc = scene.player_sc;
		factory.script_input = scene.input_sc;
		factory.input_factory = TestScene.Child(scene.mobile_input, "factory_input").transform;
		// The prompt starts hidden and is shown only while the man stays in the trigger.
		factory.input_factory.gameObject.SetActive(false);
		factory.object_0 = new GameObject("ruin").transform;
		factory.object_1 = new GameObject("working").transform;
		factory.icon_0 = new GameObject("icon_sale").transform;
		factory.icon_1 = new GameObject("icon_bought").transform;
		factory.text = new[] { TestScene.Language("Buy?", "Bought!") };
	}

	void StayAndPressBuy()
	{
		// The button goes down before the stay and up only after the frame, so it is held while
		// that stay is handled.
		scene.input_sc.factoryBuyButton.SendMessage("OnMouseDown");
		TestScene.Stay(factory, scene.man_sc);
		EngineHost.Frame();
		scene.input_sc.factoryBuyButton.SendMessage("OnMouseUp");
	}

	[Fact]
	public void BuyingPaysSwapsTheFactoryShowsTheMessageAndStartsIncome()
	{
		PlayerPrefs.SetInt("money", 12000);
		EngineHost.Frame();
		TestScene.Stay(factory, scene.man_sc);
		Assert.True(factory.input_factory.gameObject.activeSelf);
		Assert.Equal("Buy?", scene.input_sc.label_0.text);
		// The price is 10000, so 12000 leaves 2000 after buying.
		Assert.Equal("10000 $", scene.input_sc.label_1.text);

		StayAndPressBuy();
		Assert.Equal(2000, scene.player_sc.money);
		Assert.Equal(1, PlayerPrefs.GetInt("factory2"));
		// The factory itself is switched off after buying. About 3 s later it comes back on with
		// 400 to 599 of income, which is also saved.
		Assert.False(factory.gameObject.activeSelf || factory.input_factory.gameObject.activeSelf);
		Assert.False(factory.object_0.gameObject.activeSelf || factory.icon_0.gameObject.activeSelf);
		Assert.True(factory.object_1.gameObject.activeSelf && factory.icon_1.gameObject.activeSelf);
		Assert.True(scene.input_sc.label_4.gameObject.activeSelf);
		Assert.Equal("Bought!", scene.input_sc.label_4.text);
		EngineHost.Run(1.1f);
		Assert.False(scene.input_sc.label_4.gameObject.activeSelf);

		EngineHost.Run(2f);
		Assert.True(factory.gameObject.activeSelf);
		Assert.InRange(factory.money, 400, 599);
		Assert.Equal(factory.money, PlayerPrefs.GetInt("factory_money2"));
		int income = factory.money;
		TestScene.Stay(factory, scene.man_sc);
		// Collecting pays the income into the player's money, zeroes both the field and the saved
		// key, and hides the factory again.
		Assert.Equal(2000 + income, scene.player_sc.money);
		Assert.Equal(0, factory.money);
		Assert.Equal(0, PlayerPrefs.GetInt("factory_money2"));
		Assert.False(factory.gameObject.activeSelf);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void IncomeComesAgainEvery120Seconds()
	{
		PlayerPrefs.SetInt("money", 12000);
		EngineHost.Frame();
		StayAndPressBuy();
		EngineHost.Run(3.1f, 0.1f);
		int first = factory.money;
		// After the first income at 3.1 s, nothing more arrives within 119.8 s. The next payment
		// comes by 120 s.
		EngineHost.Run(119.8f, 0.1f);
		Assert.Equal(first, factory.money);
		EngineHost.Run(0.2f, 0.1f);
		Assert.InRange(factory.money - first, 400, 599);
		Assert.Equal(factory.money, PlayerPrefs.GetInt("factory_money2"));
	}

	[Theory]
	[InlineData(9999, "idle", true)]
	[InlineData(20000, "sit_vehicle", false)]
	public void TooLittleMoneyOrAVehicleBuysNothing(int money, string doing, bool prompt)
	{
		PlayerPrefs.SetInt("money", money);
		scene.man_sc.doing = doing;
		EngineHost.Frame();
		StayAndPressBuy();
		EngineHost.Run(4f);
		Assert.Equal(prompt, factory.input_factory.gameObject.activeSelf);
		Assert.Equal(money, scene.player_sc.money);
		Assert.Equal(0, PlayerPrefs.GetInt("factory2"));
		Assert.True(factory.object_0.gameObject.activeSelf && factory.gameObject.activeSelf);
		// money starts at 1000 and stays there while nothing is bought.
		Assert.Equal(1000, factory.money);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void ABoughtFactoryEarnsFromStart()
	{
		PlayerPrefs.SetInt("money", 100);
		PlayerPrefs.SetInt("factory2", 1);
		PlayerPrefs.SetInt("factory_money2", 250);
		EngineHost.Frame();
		// A factory saved as bought starts hidden with its ruin and sale icon off.
		Assert.False(factory.gameObject.activeSelf || factory.object_0.gameObject.activeSelf || factory.icon_0.gameObject.activeSelf);
		EngineHost.Run(3.1f);
		Assert.True(factory.gameObject.activeSelf);
		TestScene.Stay(factory, scene.man_sc);
		// The stay collects the saved 250 together with the first new income of 400 to 599.
		Assert.InRange(scene.player_sc.money, 100 + 250 + 400, 100 + 250 + 599);
		TestScene.NoScriptErrors();
	}
}
