/*
 * Tests a traffic light that steps through its lamps by their timers, the bridge that follows it,
 * and a sign trigger that raises a pair of colliders for a while after an entry. The constructor
 * builds the light with four child lamps and a lane collider at height 5. Lit() reads which lamps
 * are active. Sign() builds a sign, and Heights() reads the heights of its two colliders and of
 * the sign itself.
 */
using System.Linq;
using UnityEngine;
using Hunger_Unity;
using Xunit;

public class LightsAndSignsTests
{
	TestScene scene = new TestScene();
	sc_trafic_light light;
	Transform lane;

	public LightsAndSignsTests()
	{
		GameObject go = new GameObject("light");
		light = go.AddComponent<sc_trafic_light>();
		// 0 green, 1 yellow, 2 red, 3 a fourth light; each timer is how long its light stays on.
		light._light = new[] { "green", "yellow", "red", "arrow" }.Select(n => TestScene.Child(go, n).transform).ToArray();
		light.timer = new float[] { 8, 1, 5, 1 };
		lane = TestScene.Child(go, "collider").transform;
		lane.position = new Vector3(0, 5, 0);
		light._collider = lane;
	}

	[Fact]
	public void TheLightCyclesByItsTimersLowersItsLaneOnRedAndTheBridgeFollows()
	{
		GameObject go = new GameObject("bridge");
		sc_bridge bridge = go.AddComponent<sc_bridge>();
		bridge.bridge = TestScene.Child(go, "deck").transform;
		bridge.traffic = light;
		bridge.sound = go.AddComponent<AudioSource>();
		bridge.sound.clip = new AudioClip("bridge", 1);
		EngineHost.Run(7.9f); // green since the first frame: num 1, the bridge rises to 15
		Assert.Equal(new[] { true, false, false, false }, Lit());
		Assert.Equal(5, lane.position.y);
		Assert.Equal(15, bridge.bridge.localPosition.y);
		EngineHost.Run(1.6f); // yellow at 8.02 (num 2: falls), red at 9.02 (num 0: keeps falling)
		Assert.Equal(new[] { false, false, true, false }, Lit());
		// The red light drops the lane collider by 20, from 5 to -15.
		Assert.Equal(-15, lane.position.y);
		Assert.InRange(bridge.bridge.localPosition.y, 11.9f, 12.2f);
		Assert.True(bridge.sound.isPlaying);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(2, -15)]
	[InlineData(3, 5)]
	public void OnlyTheRedLightLowersTheLaneCollider(int shown, float y)
	{
		EngineHost.Frame();
		// Afterwards only the shown lamp is active, and the lane drops only for index 2.
		light.ActivateLight(shown);
		Assert.Equal(y, lane.position.y);
		Assert.Equal(shown, System.Array.IndexOf(Lit(), true));
	}

	[Fact]
	public void ASignParksItsCollidersAfterASecondAndRaisesThemForTwoSecondsOnEntry()
	{
		sc_rb_znak sign = Sign();
		EngineHost.Run(0.9f);
		Assert.Equal(new[] { 2f, 3f, 0f }, Heights(sign));
		EngineHost.Run(0.2f);
		// After a second both colliders are parked 20 below where they started: 2 goes to -18 and
		// 3 goes to -17.
		Assert.Equal(new[] { -18f, -17f, 0f }, Heights(sign));
		TestScene.Enter(sign, scene.player.transform);
		// The entry lifts them back to 2 and 3 and drops the sign itself to -20.
		Assert.Equal(new[] { 2f, 3f, -20f }, Heights(sign));
		EngineHost.Run(2.1f);
		Assert.Equal(new[] { -18f, -17f, 0f }, Heights(sign));
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void AnEntryWhileRaisedIsIgnoredSoALaterEntryGetsItsFullTwoSeconds()
	{
		sc_rb_znak sign = Sign();
		EngineHost.Run(1.1f);
		TestScene.Enter(sign, scene.player.transform);
		EngineHost.Run(1.5f);
		// At 2.6 s the colliders are still up from the entry at 1.1 s, so this entry changes
		// nothing, and they park again at 3.1 s.
		TestScene.Enter(sign, scene.player.transform);
		EngineHost.Run(0.6f);
		Assert.Equal(new[] { -18f, -17f, 0f }, Heights(sign));
		TestScene.Enter(sign, scene.player.transform);
		EngineHost.Run(1.5f);
		// 1.5 s after the last entry they are still raised, which shows that the earlier ignored
		// entry did not shorten this one.
		Assert.Equal(new[] { 2f, 3f, -20f }, Heights(sign));
	}

	bool[] Lit() { return light._light.Select(l => l.gameObject.activeSelf).ToArray(); }

	/// <summary>A sign trigger with the two colliders it raises (at 2 and 3), itself at 0.</summary>
	static sc_rb_znak Sign()
	{
		GameObject go = new GameObject("collider");
		go.AddComponent<BoxCollider>().isTrigger = true;
		sc_rb_znak sign = go.AddComponent<sc_rb_znak>();
		sign.collider1 = Collider(2);
		sign.collider2 = Collider(3);
		return sign;
	}

	static Transform Collider(float y)
	{
		GameObject go = new GameObject("side");
		go.AddComponent<BoxCollider>();
		go.transform.position = new Vector3(0, y, 0);
		return go.transform;
	}

	static float[] Heights(sc_rb_znak sign)
	{
		return new[] { sign.collider1.position.y, sign.collider2.position.y, sign.transform.position.y };
	}
}
