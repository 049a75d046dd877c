/*
 * Tests the ragdoll that a man turns into when damaged with force. Limp() is true while the
 * ragdoll component is present and the man script, capsule collider and animator are all disabled.
 * The tests then run time and check when, where and whether he stands up.
 */
using UnityEngine;
using Xunit;

public class RagdollTests
{
	TestScene scene = new TestScene();

	bool Limp()
	{
		return scene.player.GetComponent<sc_ragdoll>() && !scene.man_sc.enabled
			&& !scene.player.GetComponent<CapsuleCollider>().enabled && !scene.player.GetComponent<Animator>().enabled;
	}

	[Fact]
	public void APushedManGoesLimpAndStandsUpAfterFiveSecondsUprightAtHisPelvis()
	{
		EngineHost.Frame();
		scene.player.transform.eulerAngles = new Vector3(30, 90, 10);
		scene.man_sc.doing = "fall";
		// Damage 10 with push 100 while falling makes him go limp, though not for good, since he
		// stands up later.
		scene.man_sc.Damage(10, 100, Vector3.right, Vector3.zero, null);
		EngineHost.Run(4.9f);
		Assert.True(Limp());
		// Moving the pelvis before the five seconds end decides where he stands: at its x and z,
		// at y 0, upright, keeping only the yaw of 90.
		scene.player.transform.FindChild("Pelvis").position = new Vector3(3, -1, 4);
		EngineHost.Run(0.2f);
		Assert.False(scene.player.GetComponent<sc_ragdoll>());
		Assert.True(scene.man_sc.enabled && scene.player.GetComponent<CapsuleCollider>().enabled && scene.player.GetComponent<Animator>().enabled);
		Assert.Equal("idle", scene.man_sc.doing);
		Vector3 at = scene.player.transform.position, angles = scene.player.transform.eulerAngles;
		Assert.Equal(3, at.x, 3);
		Assert.Equal(0, at.y, 3);
		Assert.Equal(4, at.z, 3);
		Assert.Equal(0, angles.x, 1);
		Assert.Equal(90, angles.y, 1);
		Assert.Equal(0, angles.z, 1);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void ADeadManStaysDown()
	{
		EngineHost.Frame();
		scene.man_sc.Damage(200, 0, Vector3.zero, Vector3.zero, null);
		EngineHost.Run(10);
		Assert.True(Limp());
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ItWaitsWhileSomethingIsAboveItOrItMoves(bool above)
	{
		GameObject box = new GameObject("box");
		box.transform.position = above ? Vector3.up : Vector3.one * 50;
		box.AddComponent<BoxCollider>();
		EngineHost.Frame();
		scene.man_sc.Damage(10, 100, Vector3.right, Vector3.zero, null);
		Rigidbody body = scene.player.GetComponent<Rigidbody>();
		// Either a box right above him or a speed of 6 keeps him down past five seconds. Once both
		// are gone, he is up within three.
		body.velocity = above ? Vector3.zero : Vector3.right * 6;
		EngineHost.Run(6);
		Assert.True(Limp());
		box.SetActive(false);
		body.velocity = Vector3.zero;
		EngineHost.Run(3);
		Assert.False(Limp());
	}
}
