/*
 * Checks sc_car, the car set up through ClassWheelInfo entries with a nested mesh for each wheel.
 * The constructor builds one car at z 20 and runs a frame so Start loads the wheels and the gear
 * speed table. Tests seat the scene's man, then set throttle, steer, rigidbody velocity or wheel
 * rpm and read the torques, steer angles and flags that sc_car writes back after a frame. Crash
 * builds the Collision values for the crash and cop-ramming cases.
 */
using UnityEngine;
using Xunit;

public class CarTests
{
	TestScene scene = new TestScene();
	GameObject car;
	sc_car car_sc;
	sc_vehicle vehicle_sc;

	public CarTests()
	{
		car = Car("car", new Vector3(0, 0, 20));
		car_sc = car.GetComponent<sc_car>();
		vehicle_sc = car.GetComponent<sc_vehicle>();
		EngineHost.Frame();
	}

	/// <summary>A car as its prefab holds it: body/wheels/wheel_i/wheel/wheel/wheel (the mesh); 0 and 1 steer, 2 and 3 drive.</summary>
	static GameObject Car(string name, Vector3 at)
	{
		GameObject car = TestScene.Vehicle(name, 1000);
		sc_car car_sc = car.AddComponent<sc_car>();
		car_sc.sound_engine_start = new AudioClip("start", 1);
		car_sc.sound_gear = new AudioClip("gear", 1);
		car_sc.sound_engine_stop = new AudioClip("stop", 1);
		car_sc.wheel_info = new ClassWheelInfo[4];
		GameObject wheels = TestScene.Child(TestScene.Child(car, "body"), "wheels");
		for (int i = 0; i < 4; i++)
		{
			// Wheels 0 and 1 are the front (steering) wheels and 2 and 3 the motor wheels.
			car_sc.wheel_info[i] = new ClassWheelInfo { front = i < 2, motor = i >= 2 };
			// The mesh sits three "wheel" levels below wheel_i, which is where sc_car looks for
			// it.
			GameObject mesh = TestScene.Child(TestScene.Child(TestScene.Child(TestScene.Child(wheels, "wheel_" + i), "wheel"), "wheel"), "wheel");
			// A bounds height of 0.7 gives the 0.35 collider radius asserted in the first test.
			mesh.AddComponent<MeshRenderer>().bounds = new Bounds(Vector3.zero, new Vector3(0.3f, 0.7f, 0.7f));
		}
		car.transform.position = at;
		return car;
	}

	/// <summary>What the physics engine reports to self when other strikes it at this speed.</summary>
	static Collision Crash(GameObject self, Transform other, float speed, Collider contact = null)
	{
		// The contact point is self's position and its collider defaults to self's BoxCollider.
		// rigidbody is whatever Rigidbody other holds, which may be none.
		return new Collision
		{
			relativeVelocity = new Vector3(0, 0, speed), transform = other, rigidbody = other.GetComponent<Rigidbody>(),
			contacts = new[] { new ContactPoint { point = self.transform.position, thisCollider = contact ?? self.GetComponent<BoxCollider>() } },
		};
	}

	[Fact]
	public void StartLoadsTheWheelsAndTheEngineRunsDrivesSteersAndStops()
	{
		Assert.Equal(4, car_sc.wheel.Length);
		Assert.Equal(0.35f, car_sc.wheel[3].collider.radius, 4);
		// Start fills this table of gear top speeds on its own; the test only sets up wheels and
		// sounds.
		Assert.Equal(new float[] { 0, 20, 50, 90, 130, 160, 600 }, car_sc.gear_speed_max);

		scene.man_sc.SitVehicle(car.transform, vehicle_sc.place[0], true);
		EngineHost.Run(0.9f);
		Assert.True(car_sc.engine_start);
		Assert.False(vehicle_sc.engine_work);
		EngineHost.Run(0.2f);
		Assert.True(vehicle_sc.engine_work);
		Assert.Same(car_sc.sound_gear, car_sc.sound_engine.clip);

		vehicle_sc.throttle = 1;
		vehicle_sc.steer = 1;
		EngineHost.Frame();
		// Full throttle puts 40/1.01 on the motor wheels. The front wheels get neither motor
		// torque nor brake.
		Assert.Equal(40 / 1.01f, car_sc.wheel[2].collider.motorTorque, 3);
		Assert.Equal(0, car_sc.wheel[0].collider.motorTorque);
		Assert.Equal(0, car_sc.wheel[0].collider.brakeTorque);
		// Full steer gives 40/1.015 at a standstill and half of that once the body moves at 20
		// m/s.
		Assert.Equal(40 / 1.015f, car_sc.wheel[0].collider.steerAngle, 3);
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 20);
		EngineHost.Frame();
		Assert.Equal(40 / 1.015f / 2, car_sc.wheel[0].collider.steerAngle, 3);

		car.SendMessage("StopVehicle", 500f);
		EngineHost.Frame();
		// The rear brake torque equals the 500 passed to StopVehicle, and drive torque drops to 0.
		Assert.Equal(500, car_sc.wheel[3].collider.brakeTorque);
		Assert.Equal(0, car_sc.wheel[3].collider.motorTorque);

		car.SendMessage("EngineStop");
		EngineHost.Frame();
		Assert.False(vehicle_sc.engine_work);
		Assert.Same(car_sc.sound_engine_stop, car_sc.sound_engine.clip);
		// After EngineStop the wheels hold a parked brake torque of 10.
		Assert.Equal(10, car_sc.wheel[3].collider.brakeTorque);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void ADriverSeatedWithoutTheStartSoundSetsOffAtAQuarterOfTheLimit()
	{
		// The car is turned 90 degrees so its forward is +x, which shows the start speed is set
		// along the car's own heading.
		car.transform.rotation = Quaternion.Euler(0, 90, 0);
		scene.man_sc.SitVehicle(car.transform, vehicle_sc.place[0], false);
		EngineHost.Frame();
		Assert.True(vehicle_sc.engine_work);
		Assert.Equal(1, vehicle_sc.throttle);
		// Seated with false, the car starts moving at once at 25 m/s, a quarter of the limit value
		// of 100.
		Assert.Equal(25, car.GetComponent<Rigidbody>().velocity.x, 3);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void ReverseBrakesWhileTheWheelsStillRollForwardThenBacks()
	{
		scene.man_sc.SitVehicle(car.transform, vehicle_sc.place[0], false);
		EngineHost.Frame();
		car.GetComponent<Rigidbody>().velocity = Vector3.zero;
		// The body is still while the wheels still turn forward, so a reverse throttle brakes with
		// 100, clears the throttle to 0 and leaves back_speed off.
		foreach (ClassWheel w in car_sc.wheel) w.collider.rpm = 50;
		vehicle_sc.throttle = -1;
		EngineHost.Frame();
		Assert.Equal(100, car_sc.wheel[0].collider.brakeTorque);
		Assert.Equal(0, vehicle_sc.throttle);
		Assert.False(vehicle_sc.back_speed);

		// Once the wheels stop, the same reverse throttle sets back_speed, releases the brakes and
		// drives with -40/1.01.
		foreach (ClassWheel w in car_sc.wheel) w.collider.rpm = 0;
		vehicle_sc.throttle = -1;
		EngineHost.Frame();
		Assert.True(vehicle_sc.back_speed);
		Assert.Equal(0, car_sc.wheel[2].collider.brakeTorque);
		Assert.Equal(-40 / 1.01f, car_sc.wheel[2].collider.motorTorque, 3);
	}

	[Theory]
	[InlineData(27, 40 / 1.01f)]	// 97 km/h, under limit_speed 100
	[InlineData(28, 0)]	// 100.8 km/h
	public void ThrottleDrivesOnlyBelowTheLimitSpeed(float metres_a_second, float torque)
	{
		scene.man_sc.SitVehicle(car.transform, vehicle_sc.place[0], false);
		EngineHost.Frame();
		// The speed is set along z in m/s: 27 m/s is 97.2 km/h, under the limit, and 28 m/s is
		// just over it.
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, metres_a_second);
		EngineHost.Frame();
		Assert.Equal(torque, car_sc.wheel[2].collider.motorTorque, 3);
	}

	[Theory]
	[InlineData(6, "Untagged", false, 0.12f)]
	[InlineData(5, "Untagged", false, 0)]
	[InlineData(20, "man", false, 0)]
	[InlineData(20, "Untagged", true, 0)]	// on its own wheel
	public void ACrashSoundsAbove5MetresASecondExceptOnPeopleAndItsWheels(float speed, string tag, bool on_wheel, float volume)
	{
		// Colliding with an object tagged "man" plays no crash sound even at 20 m/s.
		GameObject other = new GameObject("other") { tag = tag };
		car.SendMessage("OnCollisionEnter", Crash(car, other.transform, speed, on_wheel ? car_sc.wheel[0].collider : null));
		// A sounding crash plays the first sound_car_crush clip from the game at a point, and 6
		// m/s gives volume 0.12.
		Assert.Equal(volume > 0 ? scene.game_sc.sound_car_crush[0] : null, EngineHost.LastClipAtPoint);
		Assert.Equal(volume, EngineHost.LastClipVolume, 4);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(true, 20, true)]
	[InlineData(false, 20, false)]	// a cop car, but not a cop at the wheel
	[InlineData(true, 10, false)]	// too slow
	public void ACopRammingThePlayersCarPutsHimInDanger(bool cop_driver, float speed, bool danger)
	{
		GameObject cop = Car("cop", new Vector3(0, 0, 40));
		cop.AddComponent<sc_car_cop>();
		GameObject driver = TestScene.Man("cop_driver");
		driver.GetComponent<sc_man>().cop = cop_driver;
		EngineHost.Frame();
		driver.GetComponent<sc_man>().SitVehicle(cop.transform, cop.GetComponent<sc_vehicle>().place[0], false);
		scene.man_sc.SitVehicle(car.transform, vehicle_sc.place[0], false);
		EngineHost.Frame();
		// The cop car reports the crash against the player's car. 10 m/s is too slow to count as
		// ramming.
		cop.SendMessage("OnCollisionEnter", Crash(cop, car.transform, speed));
		Assert.Equal(danger, scene.man_sc.danger);
		TestScene.NoScriptErrors();
	}
}
