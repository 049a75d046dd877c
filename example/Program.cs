// The example host: it does the engine's part and no more. It builds a small scene on the engine
// stand-in, runs the frame loop, touches the factory's buy button once and prints what changes.
using System;
using System.Collections.Generic;
using UnityEngine;
using Hunger_Unity;

static class Program
{
	/// <summary>
	/// Creates a named object and hangs it under parent, so the labels and buttons below all sit
	/// under the MobileInput object.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static void Main()
	{
		// Set before the first frame because sc_player.Start copies PlayerPrefs "money" into
		// player_sc.money, so the run starts with 12000.
		PlayerPrefs.SetInt("money", 12000);

		// The object must be named "Game": sc_man.Start finds it by that name when game_sc is not
		// set, as for the player made below, and adds him to its man list.
		GameObject game = new GameObject("Game");
		game.AddComponent<sc_game>();
		sc_player player_sc = game.AddComponent<sc_player>();
		game.AddComponent<sc_info>();
		game.AddComponent<sc_patches>();
		game.AddComponent<TrafficNodeContainer>();

		GameObject mobile_input = new GameObject("MobileInput");
		InputManager input_sc = mobile_input.AddComponent<InputManager>();
		input_sc.label_0 = Child(mobile_input, "label_0").AddComponent<GUIText>();
		input_sc.label_1 = Child(mobile_input, "label_1").AddComponent<GUIText>();
		input_sc.label_4 = Child(mobile_input, "label_4").AddComponent<GUIText>();
		input_sc.factoryBuyButton = Child(mobile_input, "buy").AddComponent<gui_button2>();
		input_sc.garageNextButton = Child(mobile_input, "garage_next").AddComponent<gui_button2>();
		input_sc.garagePreviousButton = Child(mobile_input, "garage_previous").AddComponent<gui_button2>();

		GameObject player = new GameObject("player");
		sc_man man_sc = player.AddComponent<sc_man>();
		man_sc.player = true;
		player.AddComponent<sc_weapon>();
		player.AddComponent<CapsuleCollider>();
		player_sc.player = player.transform;

		GameObject factory = new GameObject("factory");
		factory.AddComponent<BoxCollider>().isTrigger = true;
		sc_factory factory_sc = factory.AddComponent<sc_factory>();
		factory_sc.player_sc = player_sc;
		factory_sc.script_input = input_sc;
		factory_sc.input_factory = Child(mobile_input, "factory_input").transform;
		factory_sc.input_factory.gameObject.SetActive(false);
		factory_sc.object_0 = new GameObject("factory_ruin").transform;
		factory_sc.object_1 = new GameObject("factory_working").transform;
		factory_sc.icon_0 = new GameObject("icon_for_sale").transform;
		factory_sc.icon_1 = new GameObject("icon_bought").transform;
		factory_sc.text = new[] { new ClassLanguage { language = new List<string> { "Buy the factory?", "Factory bought!" } } };

		GameObject light = new GameObject("traffic_light");
		sc_trafic_light light_sc = light.AddComponent<sc_trafic_light>();
		light_sc._light = new[] { Child(light, "green").transform, Child(light, "yellow").transform, Child(light, "red").transform };
		light_sc.timer = new float[] { 10, 3, 10 };
		light_sc._collider = Child(light, "lane_collider").transform;
		GameObject bridge = new GameObject("bridge");
		sc_bridge bridge_sc = bridge.AddComponent<sc_bridge>();
		bridge_sc.bridge = Child(bridge, "deck").transform;
		bridge_sc.traffic = light_sc;
		bridge_sc.sound = bridge.AddComponent<AudioSource>();
		bridge_sc.sound.clip = new AudioClip("bridge_motor", 2);

		string last = "";
		// 2601 frames of 0.1 s each, about 260 s of simulated time.
		float dt = 0.1f;
		for (int frame = 0; frame <= 2600; frame++)
		{
			// The player stands in the factory's trigger; at 2 s he touches its buy button.
			if (frame == 20) input_sc.factoryBuyButton.SendMessage("OnMouseDown");
			// Sent before each Frame, every frame, so the player counts as standing in the
			// factory's trigger throughout the run.
			factory.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
			EngineHost.Frame(dt);
			// OnMouseDown before the frame and OnMouseUp after it leave down_pressed true through
			// exactly one frame's Update, frame 20's, as one touch.
			if (frame == 20) input_sc.factoryBuyButton.SendMessage("OnMouseUp");

			string lit = "";
			// If more than one light is active, the last one in _light order is named; with none
			// active, lit stays empty.
			foreach (Transform l in light_sc._light) if (l.gameObject.activeSelf) lit = l.name;
			string now = string.Format("money {0,6}  factory income {1,4}  light {2,-6}  bridge {3,5:F1}",
				player_sc.money, factory_sc.money, lit, bridge_sc.bridge.localPosition.y);
			// A line is printed only when it differs from the last printed one and the frame is a
			// multiple of 50, or is 20 or 51; a change at frame 37 that still holds shows at frame
			// 50.
			if (now != last && (frame % 50 == 0 || frame == 20 || frame == 51))
			{
				// Time.time grows by dt each frame from 0, so it reads (frame + 1) × 0.1: frame 20
				// prints t=2.1s.
				Console.WriteLine("t={0,6:F1}s  {1}", Time.time, now);
				last = now;
			}
		}
	}
}
