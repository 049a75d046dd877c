/*
 * Checks two hazards through the engine host: a fire child that burns whatever object it is placed
 * on, and a trigger volume of water that acts on a man's rigidbody. Fire() parents an sc_fire
 * under its target and names the owner it blames. Water() builds the trigger with a splash clip
 * and three splash prefabs. Each test either advances time with EngineHost.Run or Frame, or calls
 * the trigger callbacks through TestScene.Stay and Enter, and then reads health, velocity or the
 * last clip played.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FireWaterTests
{
	TestScene scene = new TestScene();

	static GameObject Fire(GameObject on, Transform owner)
	{
		GameObject fire = TestScene.Child(on, "fire");
		fire.AddComponent<sc_fire>().root = owner;
		return fire;
	}

	[Fact]
	public void FireHurtsAManTenASecondMakesHimTheOwnersEnemyAndIsGoneAfterFiveSeconds()
	{
		GameObject owner = TestScene.Man("owner");
		GameObject fire = Fire(scene.player, owner.transform);
		// 5.1 seconds lets five one-second ticks of ten land, 50 in all, and also lets the fire's
		// five-second life run out, which is why the fire reference compares equal to null
		// afterwards.
		EngineHost.Run(5.1f);
		Assert.Equal(50, scene.man_sc.health);
		Assert.Equal(owner.transform, scene.man_sc.enemy);
		// The blame goes both ways: the burned man's enemy becomes the owner, and the owner's
		// enemy becomes the burned player.
		Assert.Equal(scene.player.transform, owner.GetComponent<sc_man>().enemy);
		Assert.True(fire == null);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(true, 900)]
	[InlineData(false, 90)]
	public void FireHurtsAVehicleAHundredAndABreakableObjectTen(bool vehicle, int health)
	{
		GameObject target = new GameObject("target");
		sc_vehicle car = vehicle ? target.AddComponent<sc_vehicle>() : null;
		sc_object_death breakable = vehicle ? null : target.AddComponent<sc_object_death>();
		Fire(target, scene.player.transform);
		// Half a second allows only one tick, so the vehicle is expected one hundred down and the
		// breakable ten down.
		EngineHost.Run(0.5f);
		Assert.Equal(health, vehicle ? car.health : breakable.health);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void AnInactiveFireStopsForGood()
	{
		sc_vehicle car = new GameObject("car").AddComponent<sc_vehicle>();
		GameObject fire = Fire(car.gameObject, scene.player.transform);
		EngineHost.Run(0.5f);
		fire.SetActive(false);
		EngineHost.Run(1);
		fire.SetActive(true);
		// The two seconds after reactivation bring no further damage, so the single hit from
		// before the pause is all the car takes.
		EngineHost.Run(2);
		Assert.Equal(900, car.health);
	}

	static sc_water_physic Water(float force = 1000)
	{
		GameObject water = new GameObject("water");
		water.AddComponent<BoxCollider>().isTrigger = true;
		sc_water_physic w = water.AddComponent<sc_water_physic>();
		w.force = force;
		w.sound_hit = new AudioClip("splash", 1);
		w.particle_hit = new[] { "small", "medium", "big" }.Select(n => EngineHost.MakePrefab(new GameObject(n)).transform).ToArray();
		return w;
	}

	[Fact]
	public void AManBelowTheSurfaceSwimsAndIsLifted()
	{
		sc_water_physic water = Water();
		scene.player.transform.position = new Vector3(0, -1, 0);
		EngineHost.Frame();
		TestScene.Stay(water, scene.man_sc);
		Assert.Equal("swim", scene.man_sc.doing);
		Assert.True(scene.player.GetComponent<Rigidbody>().velocity.y > 0);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(2, 3)]
	[InlineData(-3, 3)]
	[InlineData(-10, 0)]
	public void LiftGrowsWithSinkingSpeedUpToTenfold(float vy, float after)
	{
		sc_water_physic water = Water(50);
		scene.player.transform.position = Vector3.up;
		Rigidbody body = scene.player.GetComponent<Rigidbody>();
		body.velocity = new Vector3(0, vy, 0);
		TestScene.Stay(water, scene.man_sc);
		// Force 50 traced through the cases: the upward change is 1 when at rest or rising (0 to
		// 1, 2 to 3), 6 when sinking at 3 (-3 to 3), and 10 when sinking at 10 (-10 to 0), the
		// tenfold cap.
		Assert.Equal(after, body.velocity.y, 3);
	}

	[Theory]
	[InlineData(5, 5)]
	[InlineData(6, 3.6f)]
	public void DragActsOnlyAboveFive(float speed, float after)
	{
		sc_water_physic water = Water(0);
		scene.player.transform.position = Vector3.up;
		Rigidbody body = scene.player.GetComponent<Rigidbody>();
		body.velocity = new Vector3(speed, 0, 0);
		TestScene.Stay(water, scene.man_sc);
		// At 5 the horizontal speed is untouched, while 6 drops to 3.6, a factor of 0.6. Force 0
		// keeps lift out of the water's effect.
		Assert.Equal(after, body.velocity.x, 3);
	}

	[Theory]
	[InlineData(50, 6, 0.2f)]
	[InlineData(51, 6, 1)]
	[InlineData(501, 6, 2)]
	[InlineData(501, 5, 0)]
	public void ASplashIsLouderForHeavierBodiesAndOnlyAboveSpeedFive(float mass, float speed, float volume)
	{
		sc_water_physic water = Water();
		Rigidbody body = scene.player.GetComponent<Rigidbody>();
		body.mass = mass;
		body.velocity = new Vector3(0, -speed, 0);
		EngineHost.Frame();
		TestScene.Enter(water, scene.man_sc);
		// At a downward speed of 6, a mass of 50 gives volume 0.2, a mass above 50 gives 1 and a
		// mass above 500 gives 2. At a speed of exactly 5 no clip plays and the recorded volume
		// stays 0.
		Assert.Equal(volume > 0 ? water.sound_hit : null, EngineHost.LastClipAtPoint);
		Assert.Equal(volume, EngineHost.LastClipVolume);
	}
}
