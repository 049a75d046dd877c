/*
 * Tests pickups, a teleport and a level restart trigger, each fired through TestScene.Enter by the
 * player's man or by a car collider. Pickup() builds a trigger of one type with weapon number 3
 * and four clips named after the types, so the last clip played names the pickup taken. Teleport()
 * builds one whose target point is at (5, 10, 5) facing yaw 90, and which switches an inactive
 * object on and an active one off.
 */
using UnityEngine;
using Xunit;

public class PickupTeleportRestartTests
{
	TestScene scene = new TestScene();

	static sc_object Pickup(object_type type)
	{
		GameObject go = new GameObject(type.ToString());
		go.AddComponent<BoxCollider>().isTrigger = true;
		sc_object pickup = go.AddComponent<sc_object>();
		pickup.type = type;
		pickup.weapon_num = 3;
		pickup.sound = new[] { new AudioClip("armor", 1), new AudioClip("health", 1), new AudioClip("weapon", 1), new AudioClip("parachute", 1) };
		return pickup;
	}

	static sc_teleport Teleport(out GameObject on, out GameObject off)
	{
		sc_teleport teleport = new GameObject("teleport").AddComponent<sc_teleport>();
		teleport.point = new GameObject("roof").transform;
		teleport.point.position = new Vector3(5, 10, 5);
		teleport.point.eulerAngles = new Vector3(0, 90, 0);
		on = new GameObject("on");
		on.SetActive(false);
		off = new GameObject("off");
		teleport.object_activate = on.transform;
		teleport.object_deactivate = off.transform;
		return teleport;
	}

	[Fact]
	public void ThePlayerOnFootPicksUpEachKindAndItDisappears()
	{
		scene.man_sc.health = 30;
		EngineHost.Frame();
		foreach (object_type type in new[] { object_type.armor, object_type.health, object_type.weapon, object_type.parachute })
		{
			sc_object pickup = Pickup(type);
			TestScene.Enter(pickup, scene.man_sc);
			EngineHost.Frame();
			Assert.True(pickup == null);
			Assert.Equal(type.ToString(), EngineHost.LastClipAtPoint.name);
		}
		// Health rises from 30 to 100, and weapon 3 is added and selected, with one clip saved for
		// it.
		Assert.Equal(1000, scene.man_sc.armor);
		Assert.Equal(100, scene.man_sc.health);
		Assert.Contains(3, scene.weapon_sc.weapon);
		Assert.Equal(3, scene.weapon_sc.weapon_select);
		Assert.Equal(1, PlayerPrefs.GetInt("weapon_clips3"));
		Assert.True(scene.man_sc.parachute);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void TheTeleportMovesThePlayerAndSwitchesObjects()
	{
		sc_teleport teleport = Teleport(out GameObject on, out GameObject off);
		EngineHost.Frame();
		TestScene.Enter(teleport, scene.man_sc);
		Assert.Equal(new Vector3(5, 10, 5), scene.player.transform.position);
		Assert.Equal(90, scene.player.transform.eulerAngles.y, 3);
		Assert.True(scene.man_sc.at_the_roof);
		Assert.True(on.activeSelf);
		Assert.False(off.activeSelf);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(true, "sit_vehicle")]
	[InlineData(false, "idle")]
	public void OnlyThePlayerOnFootPicksUpOrTeleports(bool player, string doing)
	{
		// Each case breaks one condition: either the player is sitting in a vehicle, or the man is
		// idle but is not the player.
		scene.man_sc.player = player;
		scene.man_sc.doing = doing;
		sc_object pickup = Pickup(object_type.armor);
		sc_teleport teleport = Teleport(out GameObject on, out GameObject off);
		EngineHost.Frame();
		TestScene.Enter(pickup, scene.man_sc);
		TestScene.Enter(teleport, scene.man_sc);
		EngineHost.Frame();
		// Nothing is used up, moved or switched: the pickup still exists, no clip played, and the
		// player stays at the origin.
		Assert.True(pickup);
		Assert.Equal(0, scene.man_sc.armor);
		Assert.Null(EngineHost.LastClipAtPoint);
		Assert.Equal(Vector3.zero, scene.player.transform.position);
		Assert.False(on.activeSelf);
		Assert.True(off.activeSelf);
	}

	[Fact]
	public void ThePlayerOnFootRestartsThreeSecondsLater()
	{
		GameObject trigger = new GameObject("restart");
		trigger.AddComponent<RestartTriggerScriptJS>();
		EngineHost.Frame();
		TestScene.Enter(trigger.transform, scene.man_sc);
		// No level has loaded at 2.9 s, and Loading has loaded by 3.1 s.
		EngineHost.Run(2.9f);
		Assert.Null(EngineHost.LastLoadedLevel);
		EngineHost.Run(0.2f);
		Assert.Equal("Loading", EngineHost.LastLoadedLevel);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void ADrivingPlayerRestartsOnlyOnce()
	{
		GameObject car = new GameObject("car");
		sc_vehicle vehicle = car.AddComponent<sc_vehicle>();
		vehicle.place = new[] { new ClassVehiclePlace { place_point = TestScene.Child(car, "seat").transform } };
		BoxCollider body = TestScene.Child(car, "body").AddComponent<BoxCollider>();
		GameObject trigger = new GameObject("restart");
		trigger.AddComponent<RestartTriggerScriptJS>();
		EngineHost.Frame();
		scene.man_sc.SitVehicle(car.transform, vehicle.place[0], false);
		TestScene.Enter(trigger.transform, body);
		EngineHost.Run(1f);
		// The second entry a second later neither restarts the count nor adds a load. Loading
		// arrives by 3.1 s after the first entry, and once it is cleared nothing more loads in the
		// next 1.5 s.
		TestScene.Enter(trigger.transform, body);
		EngineHost.Run(2.1f);
		Assert.Equal("Loading", EngineHost.LastLoadedLevel);
		EngineHost.LastLoadedLevel = null;
		EngineHost.Run(1.5f);
		Assert.Null(EngineHost.LastLoadedLevel);
		TestScene.NoScriptErrors();
	}
}
