/*
 * Tests a vehicle with one weapon whose shoot point, muzzle flash and centre point are all
 * children of a single turret object, with its engine on and a target 10 units along +x. Each fire
 * request set on sc_vehicle should give at most one shot. On that shot the turret turns to the
 * target, a bullet leaves with the weapon's power and speed, one bullet is spent, the flash blinks
 * and the body recoils. With other_weapon active, the shoot point steps through a grid from shot
 * to shot.
 */
using UnityEngine;
using Xunit;

public class VehicleWeaponTests
{
	TestScene scene = new TestScene();
	sc_vehicle vehicle;
	sc_vehicle_weapon weapons;
	ClassVehicleWeapon w;

	public VehicleWeaponTests()
	{
		GameObject tank = new GameObject("tank");
		tank.AddComponent<Rigidbody>().mass = 10;
		vehicle = tank.AddComponent<sc_vehicle>();
		vehicle.engine_work = true;
		vehicle.target_pos = new Vector3(10, 0, 0);
		weapons = tank.AddComponent<sc_vehicle_weapon>();
		w = new ClassVehicleWeapon { other_weapon = new ClassOtherWeapon() };
		weapons.weapon = new[] { w };
		w.turret_point = TestScene.Child(tank, "turret").transform;
		w.shoot_point = TestScene.Child(w.turret_point.gameObject, "shoot").transform;
		w.muzzle_flash = TestScene.Child(w.turret_point.gameObject, "flash").transform;
		w.muzzle_flash.gameObject.SetActive(false);
		w.other_weapon.centr_point = TestScene.Child(w.turret_point.gameObject, "centre").transform;
		// The centre sits one unit forward of the turret; the grid test expects the shoot point to
		// end there after a full pass.
		w.other_weapon.centr_point.localPosition = new Vector3(0, 0, 1);
		GameObject bullet = new GameObject("bullet");
		bullet.AddComponent<sc_bullet>();
		w.bullet = EngineHost.MakePrefab(bullet).transform;
		w.power = 40; w.bullet_speed = 300; w.bullets = 3; w.fire_rate = 0.2f; w.force = 2;
		w.sound_shoot = new AudioClip("shot", 1);
	}

	[Fact]
	public void TheTurretTurnsToTheTargetAndAFireRequestGivesOneShot()
	{
		EngineHost.Frame();
		vehicle.fire = true;
		EngineHost.Frame();
		// The target lies along +x from the origin, which means a 90 degree yaw.
		Assert.Equal(90, w.turret_point.localEulerAngles.y, 1);
		sc_bullet shot = Assert.Single(Object.FindObjectsOfType<sc_bullet>());
		Assert.Equal(40, shot.power);
		Assert.Equal(300, shot._speed);
		Assert.Equal(2, w.bullets);
		Assert.True(w.muzzle_flash.gameObject.activeSelf);
		// Recoil pushes the body opposite to the shot, toward -x.
		Assert.True(weapons.GetComponent<Rigidbody>().velocity.x < 0);
		EngineHost.Run(0.06f);
		Assert.False(w.muzzle_flash.gameObject.activeSelf);
		// A further second with no new request must not fire again, and the request flag must have
		// been cleared.
		EngineHost.Run(1);
		Assert.Single(Object.FindObjectsOfType<sc_bullet>());
		Assert.False(vehicle.fire);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void WithNoBulletsOrNoWeaponsNothingIsFired(bool no_weapons)
	{
		w.bullets = 0;
		if (no_weapons) weapons.weapon = new ClassVehicleWeapon[0];
		EngineHost.Frame();
		vehicle.fire = true;
		EngineHost.Run(1);
		Assert.Empty(Object.FindObjectsOfType<sc_bullet>());
		Assert.False(w.muzzle_flash.gameObject.activeSelf);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(1, 1, 0)]
	[InlineData(2, 0, -1)]
	[InlineData(3, 1, -1)]
	[InlineData(4, 0, 0)]
	public void OtherWeaponWalksTheShootPointAcrossItsGrid(int shots, float x, float y)
	{
		w.bullets = 9;
		w.other_weapon.active = true;
		w.other_weapon.bullet_width = 2;
		w.other_weapon.bullet_height = 2;
		w.other_weapon.bullet_dis = 1;
		EngineHost.Frame();
		for (int i = 0; i < shots; i++)
		{
			vehicle.fire = true;
			// Each request gets 0.3 s, which is more than the fire_rate of 0.2.
			EngineHost.Run(0.3f);
		}
		// With width 2, height 2 and spacing 1, shot 1 moves to x 1, shot 2 starts the next row at
		// y -1, and shot 3 moves right again. Shot 4 finishes the grid and leaves the shoot point
		// at the centre's (0, 0, 1).
		Assert.Equal(new Vector3(x, y, shots == 4 ? 1 : 0), w.shoot_point.localPosition);
	}
}
