/*
 * Drives the car garage trigger. Entering with the player spawns a shop car on the pad, two
 * on-screen buttons step through the owned slots, and cars that are driven away or left behind get
 * replaced or removed. The constructor builds the pad at the origin with three slots and a shop
 * list whose index 0 is empty. It also sets PlayerPrefs entries car_N that map slot N to a shop
 * index. Cars() joins the names of all sc_vehicle objects, so one string shows both spawns and
 * removals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests
{
	TestScene scene = new TestScene();
	sc_spawn_car garage;

	public GarageTests()
	{
		GameObject pad = new GameObject("garage");
		pad.AddComponent<BoxCollider>().isTrigger = true;
		garage = pad.AddComponent<sc_spawn_car>();
		garage.cars_max = 3;
		garage.info_sc = scene.info_sc;
		garage.game_sc = scene.game_sc;
		garage.player_sc = scene.player_sc;
		garage.text.Add(TestScene.Language("hint 0", "hint 1"));
		scene.info_sc.car_shop = new[] { null, EngineHost.MakePrefab(Car("car_a")).transform, EngineHost.MakePrefab(Car("car_b")).transform };
		// Slot 0 holds shop index 1 (car_a) and slot 1 holds index 2 (car_b). Slot 2 is not set
		// here.
		PlayerPrefs.SetInt("car_0", 1);
		PlayerPrefs.SetInt("car_1", 2);
		scene.player.transform.position = new Vector3(1, 0, 0);
		EngineHost.Frame();
	}

	static GameObject Car(string name)
	{
		GameObject car = new GameObject(name);
		car.AddComponent<BoxCollider>();
		car.AddComponent<sc_vehicle>().place = new[] { new ClassVehiclePlace { place_point = TestScene.Child(car, "seat").transform } };
		return car;
	}

	static string Cars() { return string.Join(",", Object.FindObjectsOfType<sc_vehicle>().Select(v => v.name)); }

	/// <summary>A touch held for two frames.</summary>
	void Press(bool next)
	{
		gui_button2 button = next ? scene.input_sc.garageNextButton : scene.input_sc.garagePreviousButton;
		button.SendMessage("OnMouseDown");
		EngineHost.Frame();
		EngineHost.Frame();
		button.SendMessage("OnMouseUp");
	}

	[Fact]
	public void EnteringSpawnsSlot0AndTheButtonsCycleTheOwnedSlots()
	{
		TestScene.Enter(garage, scene.man_sc);
		EngineHost.Frame();
		Assert.Equal("car_a", Cars());
		Assert.True(scene.input_sc.player_garage.gameObject.activeSelf);
		Assert.False(Object.FindObjectsOfType<sc_vehicle>()[0].dellete);
		// A second entry while the pad car still stands spawns nothing more.
		TestScene.Enter(garage, scene.man_sc);
		EngineHost.Frame();
		Assert.Equal("car_a", Cars());

		Press(true);
		Assert.Equal("car_b", Cars());
		Press(true);
		Assert.Equal("car_a", Cars());
		Press(false);
		Assert.Equal("car_b", Cars());

		// An empty slot between two owned ones is passed over both ways.
		PlayerPrefs.SetInt("car_1", 0);
		PlayerPrefs.SetInt("car_2", 2);
		// Traced from car_b in slot 1: next goes to slot 2 (car_b), the second next wraps to slot
		// 0 (car_a), the third next skips the empty slot 1 and lands on slot 2, and previous skips
		// it again back to slot 0.
		Press(true);
		Press(true);
		Assert.Equal("car_a", Cars());
		Press(true);
		Assert.Equal("car_b", Cars());
		Press(false);
		Assert.Equal("car_a", Cars());
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void DrivingAwayLeavesAFreshCopyOnThePad()
	{
		TestScene.Enter(garage, scene.man_sc);
		EngineHost.Frame();
		sc_vehicle car = Object.FindObjectsOfType<sc_vehicle>()[0];
		scene.man_sc.SitVehicle(car.transform, car.place[0], false);
		EngineHost.Frame();
		// Sitting in the spawned car hides the garage panel.
		Assert.False(scene.input_sc.player_garage.gameObject.activeSelf);
		car.transform.position = new Vector3(20, 0, 0);
		EngineHost.Frame();
		EngineHost.Frame();
		sc_vehicle[] cars = Object.FindObjectsOfType<sc_vehicle>();
		// Once the car has left for x 20, the pad holds a new car_a at the origin, and the driven
		// car keeps the player as its driver.
		Assert.Equal("car_a,car_a", Cars());
		Assert.Equal(Vector3.zero, cars.Single(v => v != car).transform.position);
		Assert.Equal(scene.player.transform, car.driver);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void DrivingInSpawnsTheCarAndGettingOutRemovesTheOldOne()
	{
		sc_vehicle own = Car("own").GetComponent<sc_vehicle>();
		EngineHost.Frame();
		scene.man_sc.SitVehicle(own.transform, own.place[0], false);
		TestScene.Enter(garage, own);
		EngineHost.Frame();
		// Arriving in an own car brings car_a onto the pad beside it. Stepping out (idle,
		// unparented) removes the own car and shows the panel again.
		Assert.Equal("own,car_a", Cars());
		scene.man_sc.doing = "idle";
		scene.player.transform.parent = null;
		EngineHost.Frame();
		Assert.Equal("car_a", Cars());
		Assert.True(scene.input_sc.player_garage.gameObject.activeSelf);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void AddHelpShowsTheHintForFiveSeconds()
	{
		garage.SendMessage("AddHelp", 1);
		EngineHost.Run(4.9f);
		// Index 1 picks the second language string. It is drawn as two labels and is gone once
		// five seconds have passed.
		Assert.Equal(new[] { "hint 1", "hint 1" }, EngineHost.Labels);
		EngineHost.Run(0.2f);
		Assert.Empty(EngineHost.Labels);
	}
}
