/*
 * Builds the scene every test class holds as a field: a Game object with the game-wide scripts, a
 * MobileInput object with its labels and garage buttons, and a player man wired into sc_player and
 * the spawner. Field initializers run before a constructor body, so EngineHost.Reset comes first
 * and every object a test class makes lives in that fresh engine. Static helpers build men,
 * vehicles and child chains, and send trigger and touch messages by hand. Another helper checks
 * that no script error was recorded.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scene the way the game's scenes join it: the Game object, MobileInput and the player.
/// Every call starts from a fresh engine.
/// </summary>
public class TestScene
{
	public GameObject game, mobile_input, player;
	public sc_game game_sc;
	public sc_player player_sc;
	public sc_info info_sc;
	public sc_patches patches_sc;
	public sc_vehicle_creator creator_sc;
	public sc_spawner spawner_sc;
	public InputManager input_sc;
	public sc_man man_sc;
	public sc_weapon weapon_sc;

	public TestScene()
	{
		EngineHost.Reset();
		game = new GameObject("Game");
		game_sc = game.AddComponent<sc_game>();
		player_sc = game.AddComponent<sc_player>();
		info_sc = game.AddComponent<sc_info>();
		patches_sc = game.AddComponent<sc_patches>();
		creator_sc = game.AddComponent<sc_vehicle_creator>();
		spawner_sc = game.AddComponent<sc_spawner>();
		game.AddComponent<TrafficNodeContainer>();
		game_sc.sound_car_crush = new[] { new AudioClip("crush", 1) };
		game_sc.sound_skid = new AudioClip("skid", 1);

		mobile_input = new GameObject("MobileInput");
		input_sc = mobile_input.AddComponent<InputManager>();
		input_sc.label_0 = Child(mobile_input, "label_0").AddComponent<GUIText>();
		input_sc.label_1 = Child(mobile_input, "label_1").AddComponent<GUIText>();
		input_sc.label_4 = Child(mobile_input, "label_4").AddComponent<GUIText>();
		input_sc.factoryBuyButton = Child(mobile_input, "buy").AddComponent<gui_button2>();
		input_sc.player_garage = Child(mobile_input, "garage").transform;
		input_sc.garageNextButton = Child(input_sc.player_garage.gameObject, "next").AddComponent<gui_button2>();
		input_sc.garagePreviousButton = Child(input_sc.player_garage.gameObject, "previous").AddComponent<gui_button2>();
		input_sc.player_garage.gameObject.SetActive(false);

		player = Man("player");
		man_sc = player.GetComponent<sc_man>();
		// Marks this man as the player; sc_player and the spawner are then given his transform.
		man_sc.player = true;
		weapon_sc = player.AddComponent<sc_weapon>();
		player_sc.player = player.transform;
		spawner_sc.Player = player.transform;
	}

	/// <summary>A man with his body, collider and the bone chain the ragdoll looks for.</summary>
	public static GameObject Man(string name)
	{
		GameObject man = new GameObject(name) { tag = "man" };
		man.AddComponent<sc_man>();
		man.AddComponent<Rigidbody>().mass = 80;
		man.AddComponent<CapsuleCollider>();
		man.AddComponent<Animator>();
		man.GetComponent<sc_man>().bip_target = Child(man, "bip_target").transform;
		GameObject pelvis = Child(man, "Pelvis");
		Chain(pelvis, "L_Thigh", "L_Leg");
		Chain(pelvis, "R_Thigh", "R_Leg");
		// Chain returns its deepest child, so spine is Spine_2, and the neck and both arm chains
		// hang from Spine_2.
		GameObject spine = Chain(pelvis, "Spine_0", "Spine_1", "Spine_2");
		Chain(spine, "Neck_1", "Head");
		Chain(spine, "L_Clavicle", "L_Shoulder", "L_Forearm");
		Chain(spine, "R_Clavicle", "R_Shoulder", "R_Forearm");
		return man;
	}

	/// <summary>A vehicle's root as its prefabs hold it: body, collider, sc_vehicle with the driver's seat, controller.</summary>
	public static GameObject Vehicle(string name, float mass)
	{
		GameObject vehicle = new GameObject(name);
		vehicle.AddComponent<Rigidbody>().mass = mass;
		vehicle.AddComponent<BoxCollider>();
		vehicle.AddComponent<sc_vehicle>().place = new[] { new ClassVehiclePlace { place_point = Child(vehicle, "seat").transform } };
		Child(vehicle, "controller");
		return vehicle;
	}

	static GameObject Chain(GameObject parent, params string[] names)
	{
		// Each name is nested under the one before it; with no names, the parent itself is
		// returned.
		foreach (string n in names) parent = Child(parent, n);
		return parent;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>A trigger the host reports the collider entering (the physics engine's message).</summary>
	public static void Enter(Component target, Component other) { target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>()); }
	public static void Stay(Component target, Component other) { target.SendMessage("OnTriggerStay", other.GetComponent<Collider>()); }

	/// <summary>A touch on an on-screen button: down for one frame, then up.</summary>
	public static void Touch(gui_button2 button)
	{
		// Nothing runs after the release, so a caller that needs the next frame's effects calls
		// EngineHost.Frame itself, as the unpaid-buy test does.
		button.SendMessage("OnMouseDown");
		EngineHost.Frame();
		button.SendMessage("OnMouseUp");
	}

	public static ClassLanguage Language(params string[] texts) { return new ClassLanguage { language = new List<string>(texts) }; }

	/// <summary>
	/// Errors collects the exceptions scripts threw during the test; a test that expects one
	/// inspects the list directly instead.
	/// </summary>
	public static void NoScriptErrors() { Assert.Empty(EngineHost.Errors); }
}
