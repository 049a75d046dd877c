/*
 * Checks sc_car2, a car that fits its own wheel colliders to the wheel meshes made by Car. The
 * constructor builds one car at z 20 and runs a frame so Start can create a collider for each
 * mesh. Tests then seat the scene's man with Seat or SitVehicle, set throttle and steer on
 * sc_vehicle, and force the rigidbody speed through Drive before reading torques, steer angles,
 * gear and engine state. Crash and cop cases send OnCollisionEnter by hand with Collision values
 * built in the test.
 */
using UnityEngine;
using Xunit;

public class Car2Tests
{
	TestScene scene = new TestScene();
	GameObject car;
	sc_car2 car_sc;
	sc_vehicle vehicle_sc;

	public Car2Tests()
	{
		car = Car("car", new Vector3(0, 0, 20));
		car_sc = car.GetComponent<sc_car2>();
		vehicle_sc = car.GetComponent<sc_vehicle>();
		EngineHost.Frame();
	}

	/// <summary>A car as its prefab holds it: the wheel meshes wheelFR/FL/BR/BL under body/wheels, gears and efficiency set in the inspector.</summary>
	static GameObject Car(string name, Vector3 at)
	{
		GameObject car = TestScene.Vehicle(name, 1000);
		sc_car2 car_sc = car.AddComponent<sc_car2>();
		car_sc.gears = new float[] { -3, 4, 3, 2 };
		car_sc.efficiencyTable = new float[] { 0.5f, 1 };
		car_sc.sound_engine_start = new AudioClip("start", 1);
		car_sc.sound_gear = new AudioClip("gear", 1);
		car_sc.sound_engine_stop = new AudioClip("stop", 1);
		GameObject wheels = TestScene.Child(TestScene.Child(car, "body"), "wheels");
		Transform[] w = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Index 0 is FR, 1 FL, 2 BR, 3 BL: even indices sit at x +0.8, odd at -0.8, and the
			// first two sit forward at z +1.3.
			GameObject mesh = TestScene.Child(wheels, "wheel" + (i < 2 ? "F" : "B") + (i % 2 == 0 ? "R" : "L"));
			mesh.transform.localPosition = new Vector3(i % 2 == 0 ? 0.8f : -0.8f, -0.3f, i < 2 ? 1.3f : -1.3f);
			// The 0.6 height of these bounds is what gives the 0.3 collider radius that the first
			// test asserts.
			mesh.AddComponent<MeshRenderer>().bounds = new Bounds(Vector3.zero, new Vector3(0.3f, 0.6f, 0.6f));
			w[i] = mesh.transform;
		}
		car_sc.wheelFR = w[0]; car_sc.wheelFL = w[1]; car_sc.wheelBR = w[2]; car_sc.wheelBL = w[3];
		car.transform.position = at;
		return car;
	}

	void Seat()
	{
		// Passing false seats the driver without the timed engine start that the first test waits
		// through after passing true.
		scene.man_sc.SitVehicle(car.transform, vehicle_sc.place[0], false);
		EngineHost.Frame();
	}

	void Drive(float throttle, float km_h)
	{
		vehicle_sc.throttle = throttle;
		// Speed is given in km/h and set in m/s along z, so 50 km/h becomes about 13.9 m/s.
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, km_h / 3.6f);
		EngineHost.Frame();	// Update reads the speed that the next FixedUpdate uses
	}

	[Fact]
	public void StartFitsTheFourWheelsAndTheEngineRunsDrivesSteersAndStops()
	{
		Assert.Equal(4, car_sc.wheels.Length);
		Assert.Same(car.transform.FindChild("body").FindChild("wheels"), car_sc.wheels[3].col.transform.parent);
		// wheels[3] is the BL mesh at local (-0.8, -0.3, -1.3). With the car at z 20, its collider
		// lands at z 18.7.
		Assert.Equal(new Vector3(-0.8f, -0.3f, 18.7f), car_sc.wheels[3].col.transform.position);
		Assert.Equal(-0.8f, car_sc.wheelBL.localPosition.y, 4);	// no ground: the mesh hangs at full droop
		Assert.Equal(0.3f, car_sc.wheels[0].col.radius, 4);
		// Only the front wheels get motor torque: FL at index 1 is driven and BR at index 2 is
		// not.
		Assert.True(car_sc.wheels[1].motor && !car_sc.wheels[2].motor);

		scene.man_sc.SitVehicle(car.transform, vehicle_sc.place[0], true);
		// With the start sound the engine is not working after 0.9 s, but it is working once 1.1 s
		// have passed.
		EngineHost.Run(0.9f);
		Assert.True(car_sc.engine_start);
		Assert.False(vehicle_sc.engine_work);
		EngineHost.Run(0.2f);
		Assert.True(vehicle_sc.engine_work);
		Assert.Same(car_sc.sound_gear, car_sc.sound_engine.clip);

		vehicle_sc.steer = 1;
		Drive(1, 0);
		// The 4 and 0.5 in the expected torque are the values set as gears[1] and
		// efficiencyTable[0] in Car.
		Assert.Equal(100 * 4 * 0.5f * 0.1f, car_sc.wheels[0].col.motorTorque, 3);
		Assert.Equal(0, car_sc.wheels[2].col.motorTorque);
		// The undriven rear wheel keeps a small brake torque of 1 while the car is driven.
		Assert.Equal(1, car_sc.wheels[2].col.brakeTorque);
		Assert.Equal(25, car_sc.wheels[0].col.steerAngle, 3);
		Assert.Equal(0, car_sc.wheels[2].col.steerAngle);
		Drive(1, 50);
		// The extra frame lets FixedUpdate use the 50 km/h read by Update, which halves the
		// standstill steer angle of 25 to 12.5.
		EngineHost.Frame();
		Assert.Equal(25 / 2f, car_sc.wheels[1].col.steerAngle, 3);

		car.SendMessage("StopVehicle", 500f);
		Drive(0, 0);
		EngineHost.Frame();
		// StopVehicle with 500 shows as 1000 brake torque on the rear wheel once the throttle is
		// released.
		Assert.Equal(1000, car_sc.wheels[3].col.brakeTorque);
		Assert.Equal(0, car_sc.wheels[0].col.motorTorque);

		car.SendMessage("EngineStop");
		EngineHost.Frame();
		Assert.False(vehicle_sc.engine_work);
		Assert.Same(car_sc.sound_engine_stop, car_sc.sound_engine.clip);
		// After EngineStop the front wheels hold a parked brake torque of 200, and the stop clip
		// replaces the engine loop.
		Assert.Equal(200, car_sc.wheels[0].col.brakeTorque);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(90, true)]
	[InlineData(101, false)]	// limit_speed 100
	public void TorqueIsCutAtTheLimitSpeed(float km_h, bool driven)
	{
		Seat();
		Drive(1, km_h);
		EngineHost.Frame();
		Assert.Equal(driven, car_sc.wheels[0].col.motorTorque > 0);
	}

	[Fact]
	public void TheAutomaticBoxShiftsUpPastShiftUpRpmDownBelowShiftDownRpmAndIntoReverseAtAStandstill()
	{
		Seat();
		Drive(1, 50);
		foreach (WheelData1 w in car_sc.wheels) w.col.rpm = 1500;	// 6000 rpm in first
		// Wheel rpm is forced high, but the box is still in gear 1 after 0.4 s and only shifts to
		// 2 by 0.5 s, with motorRPM above 4000.
		EngineHost.Run(0.4f);
		Assert.Equal(1, car_sc.currentGear);
		EngineHost.Run(0.1f);
		Assert.True(car_sc.motorRPM > 4000);
		Assert.Equal(2, car_sc.currentGear);

		foreach (WheelData1 w in car_sc.wheels) w.col.rpm = 0;
		// With the wheels stopped, 1.2 s is enough for the box to fall back to gear 1.
		EngineHost.Run(1.2f);
		Assert.Equal(1, car_sc.currentGear);

		// Negative throttle at a standstill selects gear 0, whose ratio is -3, so the front torque
		// turns negative while the brake stays at 1.
		Drive(-1, 0);
		EngineHost.Run(0.5f);
		Assert.Equal(0, car_sc.currentGear);
		Assert.Equal(1, car_sc.wheels[0].col.brakeTorque);
		Assert.True(car_sc.wheels[0].col.motorTorque < 0);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(20, true, 0.4f)]
	[InlineData(5, true, 0)]
	[InlineData(20, false, 0)]	// nothing that moves
	public void ACrashAbove5MetresASecondAgainstABodySoundsAndDamages(float speed, bool body, float volume)
	{
		// health_bar is switched on so the crash damage can be seen in health.
		vehicle_sc.health_bar = true;
		GameObject other = new GameObject("other");
		// A Rigidbody on the other object is what makes it a body. Without one, even a 20 m/s
		// crash gives no sound and no damage.
		if (body) other.AddComponent<Rigidbody>();
		car.SendMessage("OnCollisionEnter", new Collision
		{
			relativeVelocity = new Vector3(speed, 0, 0), transform = other.transform,
			contacts = new[] { new ContactPoint { thisCollider = car.GetComponent<BoxCollider>() } },
		});
		Assert.Equal(volume, EngineHost.LastClipVolume, 4);
		// A 20 m/s crash plays at volume 0.4 and takes health from 1000 to 900. A crash at exactly
		// 5 m/s does neither.
		Assert.Equal(volume > 0 ? 900 : 1000, vehicle_sc.health);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(true, true)]
	[InlineData(false, false)]
	public void ACopRammingThePlayersCarPutsHimInDangerOnlyWithACopDriver(bool cop_driver, bool danger)
	{
		GameObject cop = Car("cop", new Vector3(0, 0, 40));
		cop.AddComponent<sc_car_cop>();
		GameObject driver = TestScene.Man("cop_driver");
		driver.GetComponent<sc_man>().cop = cop_driver;
		EngineHost.Frame();
		driver.GetComponent<sc_man>().SitVehicle(cop.transform, cop.GetComponent<sc_vehicle>().place[0], false);
		scene.man_sc.SitVehicle(car.transform, vehicle_sc.place[0], false);
		EngineHost.Frame();
		// The cop car reports the hit at 20 m/s. Only a man flagged cop in its driver seat should
		// set the player's danger flag.
		cop.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, 20), transform = car.transform });
		Assert.Equal(danger, scene.man_sc.danger);
		TestScene.NoScriptErrors();
	}
}
