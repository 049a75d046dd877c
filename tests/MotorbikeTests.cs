/*
 * Tests the motorbike script on a vehicle built by TestScene.Vehicle, with two axles at z ±0.8
 * under the body. After the first frame, each wheel's collider is given a ground hit at its own
 * position. Ride() seats the player without starting the engine. The tests then set throttle,
 * steer or velocity, step frames, and read the gear, wheel torques, lean and roll, or they send a
 * collision and check whether the rider is thrown.
 */
using UnityEngine;
using Xunit;

public class MotorbikeTests
{
	TestScene scene = new TestScene();
	GameObject bike;
	sc_motobike_js bike_sc;
	sc_vehicle vehicle_sc;

	/// <summary>A bike as its prefab holds it: body with the steering and two axles, each holding its wheel mesh.</summary>
	public MotorbikeTests()
	{
		bike = TestScene.Vehicle("bike", 200);
		vehicle_sc = bike.GetComponent<sc_vehicle>();
		bike_sc = bike.AddComponent<sc_motobike_js>();
		bike_sc.sound_engine_start = new AudioClip("start", 1);
		bike_sc.sound_gear = new AudioClip("gear", 1);
		bike_sc.sound_engine_stop = new AudioClip("stop", 1);
		GameObject body = TestScene.Child(bike, "body");
		bike_sc.bikeSteer = TestScene.Child(body, "steer").transform;
		bike_sc.axleFront = TestScene.Child(bike_sc.bikeSteer.gameObject, "axleFront").transform;
		bike_sc.axlelBack = TestScene.Child(body, "axleBack").transform;
		bike_sc.wheelFront = TestScene.Child(bike_sc.axleFront.gameObject, "wheelFront").transform;
		bike_sc.wheelBack = TestScene.Child(bike_sc.axlelBack.gameObject, "wheelBack").transform;
		bike_sc.axleFront.localPosition = new Vector3(0, -0.2f, 0.8f);
		bike_sc.axlelBack.localPosition = new Vector3(0, -0.2f, -0.8f);
		bike.transform.position = new Vector3(0, 0, 20);
		EngineHost.Frame();
		foreach (WheelData w in bike_sc.wheels) w.col.groundHit = new WheelHit { point = w.transform.position };
	}

	void Ride()
	{
		scene.man_sc.SitVehicle(bike.transform, vehicle_sc.place[0], false);
		EngineHost.Frame();
	}

	[Fact]
	public void StartFitsTheWheelsAndTheRunningBikeDrivesLeansAndDiesLosingItsSteering()
	{
		Assert.Equal(2, bike_sc.wheels.Length);
		// wheels[1] sits at the back axle, at bike z 20 minus 0.8 and height -0.2. The wheel mesh
		// itself gets no WheelCollider.
		Assert.Equal(new Vector3(0, -0.2f, 19.2f), bike_sc.wheels[1].col.transform.position);
		Assert.Null(bike_sc.wheelFront.GetComponent<WheelCollider>());
		Assert.Equal(-0.3f, bike_sc.axlelBack.localPosition.y, 4);	// no ground in the first frame: full droop

		// Seated with the engine starting, it comes on between 0.9 and 1.1 seconds.
		scene.man_sc.SitVehicle(bike.transform, vehicle_sc.place[0], true);
		EngineHost.Run(0.9f);
		Assert.False(vehicle_sc.engine_work);
		EngineHost.Run(0.2f);
		Assert.True(vehicle_sc.engine_work);
		Assert.Same(bike_sc.sound_gear, bike_sc.sound_engine.clip);

		vehicle_sc.throttle = 1;
		vehicle_sc.steer = 1;
		bike.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 50 / 3.6f);
		EngineHost.Frame();
		// At 50 km/h in first gear, wheels[0] gets 70 × 6 × 0.6 × 0.1 = 25.2 and wheels[1] gets
		// none.
		Assert.Equal(70 * 6 * 0.6f * 0.1f, bike_sc.wheels[0].col.motorTorque, 3);	// first gear, lowest band
		Assert.Equal(0, bike_sc.wheels[1].col.motorTorque);
		EngineHost.Run(2);
		// Two seconds at full steer settle the lean at -35 × 1.5 × 0.5 = -26.25, checked to whole
		// degrees.
		Assert.Equal(-35 * 1.5f * 0.5f, bike_sc.angle, 0);	// leans into the turn

		vehicle_sc.Damage(1000, null);
		EngineHost.Frame();
		Assert.False(vehicle_sc.engine_work);
		Assert.Same(bike_sc.sound_engine_stop, bike_sc.sound_engine.clip);
		// The killing hit destroys the steering and the rear axle and removes the bike script.
		Assert.False(bike_sc.bikeSteer || bike_sc.axlelBack);
		Assert.Null(bike.GetComponent<sc_motobike_js>());
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void ReverseThrottleAtAStandstillShiftsIntoReverseAndBacks()
	{
		Ride();
		bike.GetComponent<Rigidbody>().velocity = Vector3.zero;
		vehicle_sc.throttle = 0;
		EngineHost.Frame();
		vehicle_sc.throttle = -1;
		EngineHost.Frame();
		Assert.Equal(0, bike_sc.currentGear);
		Assert.Equal(1, bike_sc.wheels[0].col.brakeTorque);
		// The reverse torque is 70 × -3 × 0.6 × 0.1 = -12.6, together with a brake torque of 1 on
		// the same wheel.
		Assert.Equal(70 * -3 * 0.6f * 0.1f, bike_sc.wheels[0].col.motorTorque, 3);
	}

	[Theory]
	[InlineData(30, true, 0.6f)]
	[InlineData(20, false, 0.4f)]
	[InlineData(5, false, 0)]
	public void AHitAbove25ThrowsTheRiderOff(float speed, bool thrown, float volume)
	{
		Ride();
		// Crash volume traced: 30 gives 0.6 and 20 gives 0.4, a fiftieth of the speed, while 5
		// plays nothing. Only 30 is above 25, so only it throws the rider.
		bike.SendMessage("OnCollisionEnter", new Collision
		{
			relativeVelocity = new Vector3(0, 0, speed), transform = new GameObject("wall").transform,
			contacts = new[] { new ContactPoint { thisCollider = bike.GetComponent<BoxCollider>() } },
		});
		Assert.Equal(thrown, bike_sc.crash);
		Assert.Equal(thrown, vehicle_sc.place[0].man == null);
		Assert.Equal(thrown, scene.player.GetComponent<sc_ragdoll>() != null);
		Assert.Equal(volume, EngineHost.LastClipVolume, 4);
		EngineHost.Frame();
		Vector3 rider = scene.player.transform.position;
		// Moving the bike shows whether the rider is still attached: a thrown rider stays put,
		// while a seated one moves 10 along with it.
		bike.transform.position += new Vector3(10, 0, 0);
		Assert.Equal(thrown ? rider : rider + new Vector3(10, 0, 0), scene.player.transform.position);
		Assert.Equal(thrown, scene.man_sc.doing != "sit_vehicle" && scene.man_sc.vehicle == null);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(false, -3)]
	[InlineData(true, -6)]
	public void StandDoublesTheRollCorrection(bool stand, float lean)
	{
		Ride();
		bike.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 30);	// over 100 km/h: full lean
		EngineHost.Frame();
		vehicle_sc.steer = 20 / 35f;
		bike_sc.steer2 = 20;
		if (stand) bike.SendMessage("Stand");
		EngineHost.Frame();
		// At 30 along z the lean is full, and Stand doubles the roll from -3 to -6 degrees.
		Assert.Equal(lean, Functions.AngleSingle180(bike.transform.eulerAngles.z), 3);
	}
}
