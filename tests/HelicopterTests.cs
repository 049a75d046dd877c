/*
 * Tests helicopter flight and the attack bot against a player standing near the origin. The
 * constructor puts the helicopter at (50, 20, 0) above a wide ground box and gives each rotor a
 * slow child mesh and a fast one. Bot() adds an sc_vehicle_weapon whose two weapons share one
 * turret and a bullet prefab, and it adds the bot script only after those are filled in. The tests
 * run frames or seconds through EngineHost and then read engine state, velocity, steering and
 * bullet counts.
 */
using UnityEngine;
using Xunit;

public class HelicopterTests
{
	TestScene scene = new TestScene();
	GameObject heli;
	sc_vehicle vehicle;
	sc_helecopter heli_sc;

	public HelicopterTests()
	{
		heli = new GameObject("heli");
		heli.transform.position = new Vector3(50, 20, 0);
		heli.AddComponent<Rigidbody>();
		vehicle = heli.AddComponent<sc_vehicle>();
		heli_sc = heli.AddComponent<sc_helecopter>();
		heli_sc.rotor_0 = Rotor("rotor_0");
		heli_sc.rotor_1 = Rotor("rotor_1");
		heli_sc.sound_engine_work = new AudioClip("engine", 1);
		GameObject ground = new GameObject("ground");
		ground.AddComponent<BoxCollider>().size = new Vector3(1000, 1, 1000);
		scene.player.transform.position = Vector3.up;
	}

	Transform Rotor(string name)
	{
		GameObject rotor = TestScene.Child(heli, name);
		TestScene.Child(rotor, "rotor");
		TestScene.Child(rotor, "rotor_speed");
		return rotor.transform;
	}

	sc_helekop_bot Bot()
	{
		sc_vehicle_weapon weapons = heli.AddComponent<sc_vehicle_weapon>();
		GameObject turret = TestScene.Child(heli, "turret");
		turret.transform.localPosition = Vector3.zero;
		GameObject bullet = new GameObject("bullet");
		bullet.AddComponent<sc_bullet>();
		// Both weapons start with 5 bullets, so a later count between 0 and 4 shows that at least
		// one shot was fired.
		weapons.weapon = new[] { new ClassVehicleWeapon(), new ClassVehicleWeapon() };
		foreach (ClassVehicleWeapon w in weapons.weapon)
		{
			w.turret_point = w.shoot_point = turret.transform;
			w.muzzle_flash = TestScene.Child(turret, "flash").transform;
			w.bullet = EngineHost.MakePrefab(bullet).transform;
			w.other_weapon = new ClassOtherWeapon();
			w.angle = new Vector2(45, 45);
			w.fire_angle = 10; w.fire_rate = 0.5f; w.bullets = 5;
		}
		return heli.AddComponent<sc_helekop_bot>();
	}

	[Fact]
	public void RotorsSpinUpToRunningLiftAndSpinDown()
	{
		EngineHost.Frame();
		vehicle.EngineStart();
		// Spin-up takes 504 frames after EngineStart: the engine is still off after 503 and on
		// after the next frame.
		for (int i = 0; i < 503; i++) EngineHost.Frame();
		Assert.False(vehicle.engine_work);
		EngineHost.Frame();
		Assert.True(vehicle.engine_work);
		Assert.False(heli_sc.rotor_0.FindChild("rotor").gameObject.activeSelf);
		Assert.True(heli_sc.rotor_1.FindChild("rotor_speed").gameObject.activeSelf);
		vehicle.steer = 1;
		EngineHost.Run(1);
		Assert.True(heli.GetComponent<Rigidbody>().velocity.y > 0);
		// Full steer held for a second should lift the helicopter and roll it to between -5 and
		// -45 degrees.
		Assert.InRange(Functions.AngleSingle180(heli.transform.eulerAngles.z), -45, -5);

		// Stopping clears the flag and shows the slow rotor at once, while the engine sound is
		// given ten seconds to die out.
		heli.SendMessage("EngineStop");
		Assert.False(vehicle.engine_work);
		Assert.True(heli_sc.rotor_0.FindChild("rotor").gameObject.activeSelf);
		EngineHost.Run(10);
		Assert.False(heli.GetComponent<AudioSource>().isPlaying);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void DeathPays2000OnceAndStopsTheBot()
	{
		sc_helekop_bot bot = Bot();
		EngineHost.Frame();
		vehicle.Damage(1000, scene.player.transform);
		vehicle.Damage(1000, scene.player.transform);
		// Two lethal hits pay 2000 only once, and they leave the bot disabled and the vehicle not
		// burning.
		Assert.Equal(2000, PlayerPrefs.GetInt("money"));
		Assert.False(bot.enabled);
		Assert.False(vehicle.fire);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void TheBotStartsTheEngineTurnsToThePlayerAndFiresWhenItSeesHim()
	{
		Bot();
		sc_vehicle_weapon weapons = heli.GetComponent<sc_vehicle_weapon>();
		EngineHost.Run(12);
		Assert.True(vehicle.engine_work);
		Assert.True(scene.man_sc.danger);
		Assert.InRange(vehicle.steer, -1, -0.1f);
		// From x 50, facing the player near the origin means looking along -x, which is a yaw of
		// 270.
		Assert.Equal(270, vehicle.rotate.y, 1);
		Assert.InRange(weapons.weapon[0].bullets, 0, 4);
		Assert.NotEmpty(Object.FindObjectsOfType<sc_bullet>());
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(200, true)]
	[InlineData(20, false)]
	public void ABlockedOrTooFarPlayerIsNotSeen(float see_range, bool wall)
	{
		sc_helekop_bot bot = Bot();
		bot.see_range = see_range;
		if (wall)
		{
			GameObject w = new GameObject("wall");
			w.transform.position = new Vector3(25, 10, 0);
			w.AddComponent<BoxCollider>().size = new Vector3(1, 50, 50);
		}
		// Range 20 is shorter than the distance to the player, about 53.5 from (50, 20, 0) to (0,
		// 1, 0). Range 200 covers that distance, but the wall at x 25 stands between them.
		EngineHost.Run(1.1f);
		Assert.False(scene.man_sc.danger);
	}

	[Theory]
	[InlineData(5, 0.36f)]
	[InlineData(20, -0.05f)]
	public void TheBotClimbsToFifteenOverTheGroundNearThePlayer(float y, float throttle)
	{
		Bot();
		heli.transform.position = new Vector3(50, y, 0);
		EngineHost.Frame();
		vehicle.engine_work = true;
		EngineHost.Run(0.04f);
		// At height 5 the helicopter is below its target, so the throttle goes up to 0.36. At
		// height 20 it is above, so the throttle drops slightly to -0.05.
		Assert.Equal(throttle, vehicle.throttle, 2);
	}

	[Fact]
	public void AnEmptyGunIsChangedForALoadedWeaponAndTheActionIsChosenAgainAfterItsTimer()
	{
		sc_helekop_bot bot = Bot();
		sc_vehicle_weapon weapons = heli.GetComponent<sc_vehicle_weapon>();
		weapons.weapon[0].bullets = 0;
		weapons.weapon[1].bullets = 20;
		EngineHost.Run(12);
		// With weapon 0 empty, the bot switches to index 1 and fires at least one of its 20
		// bullets.
		Assert.Equal(1, weapons.weapon_index);
		Assert.InRange(weapons.weapon[1].bullets, 0, 19);
		// Idle is chosen one time in five, each time the timer passes.
		bool idled = false;
		// Steps in frames of 0.1 seconds, up to 600 seconds of game time, until the bot's doing
		// becomes idle.
		for (int i = 0; i < 6000 && !idled; i++) { EngineHost.Frame(0.1f); idled = bot.doing == "idle"; }
		Assert.True(idled);
		TestScene.NoScriptErrors();
	}
}
