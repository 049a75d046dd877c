/*
 * Checks the FPS label drawn by sc_console and the scripts that place and prepare scene objects
 * while time runs: sc_create_objects, sc_create_town, sc_destroy_element and sc_active_false.
 * EngineHost.Run advances time in fixed steps, so what each script has done can be read after a
 * given span.
 */
using UnityEngine;
using Xunit;

public class ConsoleAndPlacingTests
{
	TestScene scene = new TestScene();

	[Theory]
	[InlineData(0.02f, "FPS: <color=lime>50.0</color>")]
	[InlineData(0.025f, "FPS: <color=yellow>40.0</color>")]
	[InlineData(0.04f, "FPS: <color=red>25.0</color>")]
	public void TheFpsCounterShowsTheAverageOverHalfASecondColouredByRate(float dt, string label)
	{
		new GameObject("console").AddComponent<sc_console>();
		// After 0.45 s no average has been shown yet. After 0.55 s the label shows 1/dt, coloured
		// lime at 50, yellow at 40 and red at 25.
		EngineHost.Run(0.45f, dt);
		Assert.DoesNotContain(label, EngineHost.Labels);
		EngineHost.Run(0.1f, dt);
		Assert.Contains(label, EngineHost.Labels);
		TestScene.NoScriptErrors();
	}

	static Transform Prefab(string name)
	{
		// The object is registered as a prefab so the placing scripts can instantiate it.
		return EngineHost.MakePrefab(new GameObject(name)).transform;
	}

	[Fact]
	public void ObjectsTownPiecesJointsAndHiddenThingsAreSetInPlace()
	{
		Transform house = Prefab("house"), tree = Prefab("tree");
		GameObject spots = new GameObject("spots");
		TestScene.Child(spots, "a").transform.position = new Vector3(5, 0, 0);
		TestScene.Child(spots, "b").transform.position = new Vector3(0, 0, 7);
		sc_create_objects objects = spots.AddComponent<sc_create_objects>();
		objects.objects = new[] { house, tree };
		// With types {1, 0}, the assertions below expect the tree at spot a and the house at spot
		// b.
		objects.objects_type = new[] { 1, 0 };

		GameObject town = new GameObject("town");
		town.transform.position = new Vector3(0, 3, 0);
		sc_create_town town_sc = town.AddComponent<sc_create_town>();
		// The null entry yields no piece: one child after 0.12 s and two after 0.36 s, each at the
		// town's position.
		town_sc.objects = new[] { house, null, tree };

		GameObject wall = new GameObject("wall");
		sc_destroy_element element = wall.AddComponent<sc_destroy_element>();
		element.freeze_rot = true;
		GameObject hidden = new GameObject("hidden");
		hidden.AddComponent<Hunger_Unity.sc_active_false>();

		EngineHost.Run(0.12f, 0.03f);
		Assert.Equal(1, town.transform.childCount);
		Assert.Equal(new Vector3(0, 3, 0), town.transform.GetChild(0).position);
		EngineHost.Run(0.24f, 0.03f);
		Assert.Equal(2, town.transform.childCount);
		Assert.Equal("tree", town.transform.GetChild(1).name);
		// sc_create_town removes itself once every piece is placed.
		Assert.False(town.GetComponent<sc_create_town>());

		Assert.Equal(new Vector3(5, 0, 0), GameObject.Find("tree").transform.position);
		Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name == "house" && t.position == new Vector3(0, 0, 7));
		Assert.Equal(30, wall.GetComponent<Rigidbody>().mass);
		Assert.True(wall.GetComponent<Rigidbody>().freezeRotation);
		// sc_destroy_element gives the wall a 30 mass rigidbody with frozen rotation and a joint
		// that breaks at 2000, then removes itself.
		Assert.Equal(2000, wall.GetComponent<FixedJoint>().breakForce);
		Assert.False(wall.GetComponent<sc_destroy_element>());
		Assert.True(hidden.activeSelf);
		EngineHost.Run(1);
		// The hidden object is still active at 0.36 s and inactive after one more second.
		Assert.False(hidden.activeSelf);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void NothingIsPlacedWhenTheTypesDoNotMatchTheSpots()
	{
		GameObject spots = new GameObject("spots");
		TestScene.Child(spots, "a");
		sc_create_objects objects = spots.AddComponent<sc_create_objects>();
		objects.objects = new[] { Prefab("house") };
		// Two types for one spot is a mismatch, and no object is placed at all.
		objects.objects_type = new[] { 0, 0 };
		EngineHost.Frame();
		Assert.Null(GameObject.Find("house"));
		TestScene.NoScriptErrors();
	}
}
