/*
 * Exercises the traffic spawner, its trigger placeholders, parked-car spots and boat points, with
 * nodes laid along the x axis and the player at the origin. The constructor gives the spawner a
 * trigger placeholder prefab, one car prefab and two men, and sets camera_distance so that the
 * spawn ring runs from 100 to 130. A spawn cycle drops a placeholder on a ring node. About half a
 * second later the placeholder becomes a car with a driver, unless a vehicle or man entered its
 * trigger. Vehicles beyond the destroy distance are removed along with their drivers.
 */
using System.Linq;
using UnityEngine;
using Hunger_Unity;
using Xunit;

public class TrafficTests
{
	TestScene scene = new TestScene();
	sc_collider_creator placeholder;

	public TrafficTests()
	{
		scene.info_sc.car_ob = new[] { Car("car") };
		scene.info_sc.man_ob = new[] { Man("cop"), Man("driver") }; // 0 drives police cars
		GameObject box = new GameObject("placeholder");
		box.AddComponent<BoxCollider>().isTrigger = true;
		placeholder = box.AddComponent<sc_collider_creator>();
		// Cars placed from this placeholder take their speed limit from this area; the tests
		// expect limit_speed between 40 and 60.
		placeholder.area.limit_speed = 50;
		scene.spawner_sc._collider = EngineHost.MakePrefab(box).transform;
		scene.spawner_sc.CarDensity = 5;
		// The spawn ring runs from 100 to 130 around the player; vehicles go past 150.
		PlayerPrefs.SetInt("camera_distance", 230);
	}

	[Fact]
	public void ASpawnCycleFillsOnlyRingNodesAndFarVehiclesGoWithTheirDrivers()
	{
		// With the ring at 100 to 130, only the node at 115 qualifies; the nodes at 50, 95 and 140
		// lie outside it.
		Node(50); Node(140); Node(115, Node(95));
		EngineHost.Run(1.1f);
		Transform box = Assert.Single(scene.creator_sc.vehicle);
		Assert.Equal(new Vector3(115, 0, 0), box.position);
		EngineHost.Run(0.5f);
		Transform car = Assert.Single(scene.spawner_sc.vehicle);
		Transform driver = car.GetComponent<sc_vehicle>().place[0].man;
		Assert.Equal(2, scene.game_sc.man.Count);

		// The car at 115 is now 215 from the player, past 150, so the next frame removes it, its
		// driver and their entries in the game's lists.
		scene.player.transform.position = new Vector3(-100, 0, 0);
		EngineHost.Frame();
		Assert.Empty(scene.spawner_sc.vehicle);
		Assert.True(car == null && driver == null);
		Assert.Empty(scene.game_sc.vehicle);
		Assert.Equal(new[] { scene.player.transform }, scene.game_sc.man);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void HalfASecondOnAPlaceholderPlacesARunningCarWithItsDriverFacingTheNextNode()
	{
		TrafficSystemNode next = Node(95);
		Node(115, next);
		// At 1.5 s the placeholder is still waiting; one more tenth of a second replaces it with
		// the car.
		EngineHost.Run(1.5f);
		Assert.Single(scene.creator_sc.vehicle);
		Assert.Empty(scene.spawner_sc.vehicle);
		EngineHost.Run(0.1f);
		Assert.Empty(scene.creator_sc.vehicle);
		Transform car = Assert.Single(scene.spawner_sc.vehicle);
		sc_vehicle vehicle = car.GetComponent<sc_vehicle>();
		Assert.InRange(vehicle.limit_speed, 40, 60);
		// The next node at 95 lies toward -x from 115, so the car faces Vector3.left and targets
		// that node.
		Assert.Equal(Vector3.left, car.forward);
		Assert.Same(next, car.GetComponent<RCCAICarController>().TargetNode);
		sc_man driver = vehicle.place[0].man.GetComponent<sc_man>();
		Assert.Equal("driver", driver.name);
		Assert.Equal("sit_vehicle", driver.doing);
		Assert.Same(vehicle.place[0].place_point, driver.transform.parent);
		Assert.Same(driver.transform, vehicle.driver);
		Assert.True(vehicle.engine_work);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void ParkedCarsStandInTheirPlacesWithinASecond()
	{
		scene.info_sc.car_ob = new[] { Car("car"), Car("parked") };
		for (int i = 0; i < 5; i++) scene.info_sc.man.Add(new ClassMan());
		// man[4] lists car indices 1 and 0, which cover both prefabs; with 20 spots the test
		// expects each name to turn up.
		scene.info_sc.man[4].car.AddRange(new[] { 1, 0 });
		GameObject[] spots = new GameObject[20];
		for (int i = 0; i < spots.Length; i++)
		{
			spots[i] = new GameObject("cpc");
			spots[i].transform.position = new Vector3(5, 0, 7);
			// A 90 degree yaw turns each spot's forward to +x, which every car placed there must
			// copy.
			spots[i].transform.rotation = Quaternion.Euler(0, 90, 0);
			sc_cpc cpc = spots[i].AddComponent<sc_cpc>();
			cpc.script_game = scene.game_sc;
			cpc.info_sc = scene.info_sc;
		}
		EngineHost.Run(1.02f);
		sc_vehicle[] cars = Object.FindObjectsOfType<sc_vehicle>();
		Assert.Equal(20, cars.Length);
		Assert.Equal(new[] { "car", "parked" }, cars.Select(car => car.name).Distinct().OrderBy(n => n));
		Assert.All(cars, car =>
		{
			Assert.Equal(new Vector3(5, 0, 7), car.transform.position);
			Assert.Equal(Vector3.right, car.transform.forward);
			Assert.Same(scene.game_sc, car.game_sc);
			Assert.Same(scene.game_sc, car.GetComponent<sc_vehicle_bot>().game_sc);
		});
		Assert.All(spots, spot => Assert.True(spot == null));
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void BoatPointsRegisterTheirPointsThenLinkNeighboursByIndex()
	{
		scene.patches_sc.point_car.Add(new ClassPointCar()); // a road point came first
		sc_boat_point a = BoatPoint(10), b = BoatPoint(20);
		a.near_point = new[] { b.transform, null };
		b.near_point = new[] { a.transform };
		EngineHost.Run(0.04f);
		Assert.Equal(new[] { scene.patches_sc.point_car[0], a.point, b.point }, scene.patches_sc.point_car);
		// The road point already holds index 0, so the boat points take 1 and 2 in registration
		// order; neighbours are stored as these indices, and a's null neighbour is dropped.
		Assert.Equal(new[] { 1, 2 }, new[] { a.point.index, b.point.index });
		Assert.Equal(new[] { 2 }, a.point.near_point);
		Assert.Equal(new[] { 1 }, b.point.near_point);
		Assert.True(a.point.boat);
		Assert.Equal(new Vector3(10, 0, 0), a.point._position);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(15, 1)]
	[InlineData(30, 0)]
	public void OnlyNodesStrictlyInsideTheRingAreSpawnNodes(float x, int found)
	{
		PlayerPrefs.SetInt("camera_distance", 0); // ring 0 to 30
		Node(x);
		EngineHost.Frame();
		// Nodes at exactly 0 or 30 are not counted; only the node at 15 lies strictly between
		// them.
		Assert.Equal(found, scene.spawner_sc.GetNodesInSpawnArea().Length);
	}

	[Fact]
	public void TheDestroyDistanceGrowsByTenForEachHundredOfCameraDistance()
	{
		PlayerPrefs.SetInt("camera_distance", 250); // max 138.7, destroy 158.7
		Transform kept = Object.Instantiate(scene.info_sc.car_ob[0], new Vector3(155, 0, 0), Quaternion.identity);
		Transform gone = Object.Instantiate(scene.info_sc.car_ob[0], new Vector3(160, 0, 0), Quaternion.identity);
		scene.spawner_sc.vehicle.AddRange(new[] { kept, gone });
		EngineHost.Frame();
		// The destroy distance of 158.7 falls between the two cars, so the car at 155 stays, the
		// car at 160 goes, and it also leaves the spawner's list.
		Assert.True(kept != null && gone == null);
		Assert.Equal(new[] { kept }, scene.spawner_sc.vehicle);
	}

	[Theory]
	[InlineData("vehicle", 0)]
	[InlineData("man", 0)]
	[InlineData("Untagged", 1)]
	public void OnlyAVehicleOrAManInTheTriggerStopsThePlaceholder(string tag, int placed)
	{
		Transform box = Place();
		GameObject other = new GameObject("other") { tag = tag };
		other.AddComponent<BoxCollider>();
		EngineHost.Frame();
		TestScene.Enter(box, other.transform);
		EngineHost.Frame();
		// A vehicle or man in the trigger removes the placeholder within a frame and nothing is
		// placed; an untagged object leaves it free to place its car by 0.6 s.
		Assert.Equal(placed == 0, box == null);
		EngineHost.Run(0.6f);
		Assert.Equal(placed, scene.spawner_sc.vehicle.Count);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void ABoatPointMakesABoatFromTheAreaListInADoubledTrigger()
	{
		placeholder.point.boat = true;
		placeholder.man.boat.Add(1);
		scene.info_sc.boat_ob = new[] { Car("yacht"), Car("boat") };
		Transform box = Place();
		EngineHost.Frame();
		// On a boat point, the placeholder's trigger is scaled to 2 after one frame.
		Assert.Equal(Vector3.one * 2, box.localScale);
		EngineHost.Run(0.6f);
		Transform boat = Assert.Single(scene.spawner_sc.vehicle);
		// man.boat lists index 1, so boat_ob[1], named boat, is chosen instead of the yacht.
		Assert.Equal("boat", boat.name);
		Assert.True(boat.GetComponent<sc_vehicle>().boat);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void AStopPointPlacesACarWithoutADriverThatTheSpawnerDoesNotTrack()
	{
		placeholder.point.stop = true;
		Place();
		EngineHost.Run(0.6f);
		Assert.Empty(scene.spawner_sc.vehicle);
		// A car at a stop point is registered with the game but not with the spawner, its seat
		// stays empty, and the game's only man is still the player.
		Transform car = Assert.Single(scene.game_sc.vehicle);
		Assert.Null(car.GetComponent<sc_vehicle>().place[0].man);
		Assert.Single(scene.game_sc.man);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void APlaceholderIsGoneByOneSecondEvenWhenItCouldNotPlace()
	{
		// An empty car list makes placement throw; the test expects that single
		// IndexOutOfRangeException instead of calling NoScriptErrors.
		scene.info_sc.car_ob = new Transform[0];
		Transform box = Place();
		EngineHost.Run(0.6f);
		Assert.IsType<System.IndexOutOfRangeException>(Assert.Single(EngineHost.Errors));
		// The failed placement leaves the placeholder standing at 0.6 s, but by 1.1 s it is gone
		// anyway.
		Assert.True(box != null);
		EngineHost.Run(0.5f);
		Assert.True(box == null);
		Assert.Empty(scene.creator_sc.vehicle);
	}

	/// <summary>One spawn cycle on a ring node, with the spawner's own cycle stopped.</summary>
	Transform Place()
	{
		Node(115, Node(95));
		EngineHost.Frame();
		// Disabling the spawner stops its own cycle from adding more placeholders while the test
		// runs time forward.
		scene.spawner_sc.enabled = false;
		scene.spawner_sc.SpawnCars();
		return Assert.Single(scene.creator_sc.vehicle);
	}

	static Transform Man(string name)
	{
		GameObject man = TestScene.Man(name);
		man.AddComponent<sc_bot>();
		return EngineHost.MakePrefab(man).transform;
	}

	static TrafficSystemNode Node(float x, TrafficSystemNode next = null)
	{
		TrafficSystemNode node = new GameObject("node").AddComponent<TrafficSystemNode>();
		node.transform.position = new Vector3(x, 0, 0);
		// Unity's bool conversion is false for a null component, so a node without next gets no
		// link.
		if (next) node.linkedNodes.Add(next);
		return node;
	}

	static sc_boat_point BoatPoint(float x)
	{
		GameObject go = new GameObject("boat_point");
		go.transform.position = new Vector3(x, 0, 0);
		return go.AddComponent<sc_boat_point>();
	}

	/// <summary>A car prefab: seat, one wheel under body/wheels, controller, AI parts.</summary>
	static Transform Car(string name)
	{
		GameObject car = new GameObject(name) { tag = "vehicle" };
		car.AddComponent<Rigidbody>().mass = 1000;
		car.AddComponent<sc_vehicle>().place = new[] { new ClassVehiclePlace { place_point = TestScene.Child(car, "seat").transform } };
		car.AddComponent<sc_car>().wheel_info = new[] { new ClassWheelInfo { front = true, motor = true } };
		GameObject wheel = TestScene.Child(TestScene.Child(TestScene.Child(car, "body"), "wheels"), "wheel_0");
		wheel = TestScene.Child(TestScene.Child(wheel, "wheel"), "wheel");
		// The wheel renderer with unit bounds sits six levels down, at
		// body/wheels/wheel_0/wheel/wheel/wheel.
		TestScene.Child(wheel, "wheel").AddComponent<MeshRenderer>().bounds = new Bounds(Vector3.zero, Vector3.one);
		TestScene.Child(car, "controller");
		car.AddComponent<RCCAICarController>();
		car.AddComponent<sc_vehicle_bot>();
		return EngineHost.MakePrefab(car).transform;
	}
}
