/*
 * Checks sc_rb_cross and its sc_rb_roadline on one crossroad at z 50. The constructor builds it
 * for half-widths 6, with four sockets, centre and man points, point1/point2 edge lists and four
 * traffic points. The RoadBuilder settings used by the lane and trigger code are set there too.
 * Tests call GetWidth, GetManPointWidth, CreateMotion, CreateTraffic and CreateZnak directly and
 * read the transforms they move or create, the builder's patch list, and the gizmo lines and
 * spheres that EngineHost records from OnDrawGizmos.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CrossroadTests
{
	GameObject cross, parent;
	sc_rb_cross cross_sc;
	sc_rb_roadline line;
	RoadBuilder rb;

	public CrossroadTests()
	{
		// The scene is built only for its setup and is not kept.
		new TestScene();
		rb = new GameObject("RoadBuilder").AddComponent<RoadBuilder>();
		// A four-way crossroad as its prefab holds it, built for half-widths 6.
		cross = new GameObject("cross");
		cross.transform.position = new Vector3(0, 0, 50);
		line = cross.AddComponent<sc_rb_roadline>();
		cross_sc = cross.AddComponent<sc_rb_cross>();
		// point_left1 starts at -5, not -6, so the test can show GetWidth shifts it by the width
		// change instead of setting it.
		cross_sc.point_left1 = new[] { P(cross, -5, 0, 0) };
		cross_sc.point_right1 = new[] { P(cross, 6, 0, 0) };
		cross_sc.point_left2 = new[] { P(cross, 0, 0, 6) };
		cross_sc.point_right2 = new[] { P(cross, 0, 0, -6) };
		for (int i = 0; i < 4; i++)
		{
			line.socket.Add(new ClassRoadSocket { socket = P(cross, 0, 0, 0) });
			line.socket[i].road_point.Add(P(cross, 0, 0, 0));
		}
		// Centre points are ordered +z, -z, +x, -x, and the same order holds after resizing.
		line.point_centr = new[] { P(cross, 0, 0, 6), P(cross, 0, 0, -6), P(cross, 6, 0, 0), P(cross, -6, 0, 0) };
		line.point_man = new[] { P(cross, 0, 0, 0), P(cross, 0, 0, 0), P(cross, 0, 0, 0), P(cross, 0, 0, 0) };
		cross_sc.point1 = new ClassTransform[3];
		cross_sc.point2 = new ClassTransform[3];
		for (int i = 0; i < 3; i++)
		{
			cross_sc.point1[i] = new ClassTransform();
			cross_sc.point1[i]._transform.Add(P(cross, i, 0, 1));
			cross_sc.point2[i] = new ClassTransform();
			cross_sc.point2[i]._transform.Add(P(cross, i, 0, 2));
		}
		cross_sc.point_traffic = new Transform[4];
		cross_sc.line = new Transform[4];
		cross_sc.traffic = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Traffic points sit 10 apart along x at height 5 and face 90 degrees. Their lines are
			// turned 30 degrees, and the lights add this turn.
			cross_sc.point_traffic[i] = P(cross, i * 10, 5, 0);
			cross_sc.point_traffic[i].eulerAngles = new Vector3(0, 90, 0);
			cross_sc.line[i] = P(cross, 0, 0, 0);
			cross_sc.line[i].localEulerAngles = new Vector3(0, 30, 0);
		}
		parent = new GameObject("props");
		rb.road_width = 7; rb.motion_point1 = 2; rb.motion_point2 = 1;
		rb.cross_width = 8; rb.motion_point2_1 = 3; rb.motion_point2_2 = 1;
	}

	/// <summary>
	/// Adds a child named "p" to parent at the given local position.
	/// </summary>
	static Transform P(GameObject parent, float x, float y, float z)
	{
		Transform t = TestScene.Child(parent, "p").transform;
		t.localPosition = new Vector3(x, y, z);
		return t;
	}

	/// <summary>A light or sign prefab: its trigger is a child named "collider".</summary>
	static Transform Prop(string name, bool light)
	{
		GameObject go = new GameObject(name);
		GameObject col = TestScene.Child(go, "collider");
		col.AddComponent<BoxCollider>();
		if (light) go.AddComponent<sc_trafic_light>()._collider = col.transform;
		else col.AddComponent<sc_rb_znak>();
		return EngineHost.MakePrefab(go).transform;
	}

	static BoxCollider Trigger(Transform t) { return t.FindChild("collider").GetComponent<BoxCollider>(); }
	static int Lines(Color c) { return EngineHost.GizmoLines.Count(l => l.color == c); }

	[Fact]
	public void ACrossroadIsResizedGetsLanesInThePatchAndDrawsThemWhileTheBuilderDraws()
	{
		cross_sc.GetWidth(8, 4);
		// Going from the built 6 to 8 moves left1 from -5 to -7 and right1 from 6 to 8. The second
		// axis narrows to 4.
		Assert.Equal(-7, cross_sc.point_left1[0].localPosition.x);
		Assert.Equal(8, cross_sc.point_right1[0].localPosition.x);
		Assert.Equal(4, cross_sc.point_left2[0].localPosition.z);
		Assert.Equal(-4, cross_sc.point_right2[0].localPosition.z);
		Assert.Equal(20, line.socket[0].road_point[0].localPosition.z);
		Assert.Equal(-20, line.socket[1].socket.localPosition.z);
		Assert.Equal(16, line.socket[2].road_point[0].localPosition.x);
		Assert.Equal(-16, line.socket[3].socket.localPosition.x);
		Assert.Equal(new Vector3(0, 0, 4), line.point_centr[0].localPosition);
		Assert.Equal(new Vector3(-8, 0, 0), line.point_centr[3].localPosition);
		cross_sc.GetManPointWidth(8, 4, 2);
		// Each man point lies 2 beyond both half-widths, so it lands at x ±10 and z ±6.
		Assert.Equal(new Vector3(-10, 0, 6), line.point_man[0].localPosition);
		Assert.Equal(new Vector3(10, 0, -6), line.point_man[3].localPosition);

		line.point_centr[2].localEulerAngles = new Vector3(0, 90, 0);
		cross_sc.CreateMotion(0, new[] { 1, 1 }, rb);
		cross_sc.CreateMotion(2, new[] { 2 }, rb);
		// {1, 1} on axis 0 and {2} on axis 2 make two patch points each, which lands them at local
		// x ±4.
		Assert.Equal(4, rb.patch.Count);
		Assert.Equal(new[] { -4f, 4f, -4f, 4f }, rb.patch.Select(p => p.localPosition.x));
		Assert.Same(line.point_centr[2], rb.patch[3].parent);
		// Lanes run across the centre point's own x axis.
		Assert.Equal(new Vector3(8, 0, 46), rb.patch[3].position);
		Assert.Equal(1, line.road_line[0].motion[1].direction);

		rb.draw = true;
		cross.SendMessage("OnDrawGizmos");
		// The first two edge pairs blue, the third cyan; lanes yellow on axis 0, white on axis 1.
		Assert.Equal(2, Lines(Color.blue));
		Assert.Equal(1, Lines(Color.cyan));
		Assert.Equal(4, Lines(Color.yellow));
		Assert.Equal(4, Lines(Color.white));
		// A single sphere is drawn, at the crossroad's own position.
		Assert.Equal(new Vector3(0, 0, 50), EngineHost.GizmoSpheres.Single().center);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void AThreeWayCrossroadDrawsTwoLinesAcrossItsOpenSide()
	{
		// Dropping the fourth socket makes a three-way crossroad, and point2[2] gets four edge
		// points for the open side.
		line.socket.RemoveAt(3);
		for (int i = 1; i < 4; i++) cross_sc.point2[2]._transform.Add(P(cross, 2, 0, 2 + i));
		rb.draw = true;
		cross.SendMessage("OnDrawGizmos");
		Transform[] open = cross_sc.point2[2]._transform.ToArray();
		// The open side is crossed by a cyan line from the first to the last of those points and
		// another between the middle two.
		Assert.Contains((open[0].position, open[3].position, Color.cyan), EngineHost.GizmoLines);
		Assert.Contains((open[1].position, open[2].position, Color.cyan), EngineHost.GizmoLines);
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void LanesFromTheThirdAxisOnSpanWidth2EvenlySpread()
	{
		cross_sc.GetWidth(8, 7);
		cross_sc.CreateMotion(0, new[] { 1 }, rb);
		cross_sc.CreateMotion(1, new[] { 1 }, rb);
		cross_sc.CreateMotion(2, new[] { 2, 1 }, rb);
		// With width2 at 7, the three lanes from {2, 1} sit 14/3 apart around 0 instead of at the
		// ±4 lane offsets.
		Assert.Equal(new[] { -4.67, 0, 4.67 }, rb.patch.Skip(2).Select(p => System.Math.Round(p.localPosition.x, 2)));
		// The single lane on axis 0 is centred at 0.
		Assert.Equal(0, rb.patch[0].localPosition.x);
	}

	[Fact]
	public void CreateTrafficSizesEachTriggerToItsLaneGroupAndSharesOneTimer()
	{
		cross_sc.CreateTraffic(rb, Prop("light", true), parent.transform);
		Transform[] lights = cross_sc.traffic;
		// 2*7*2/3 - 3, 1*7*2/3 - 3, 3*8*2/4 - 3, 1*8*2/4 - 3 in whole numbers.
		Assert.Equal(new[] { 6f, 1f, 9f, 1f }, lights.Select(l => Trigger(l).size.x));
		// Each trigger's centre x is half its size, so the box starts at the light's origin.
		Assert.Equal(new[] { 3f, 0.5f, 4.5f, 0.5f }, lights.Select(l => Trigger(l).center.x));
		// num is 0 for the first pair of lights and 2 for the second.
		Assert.Equal(new[] { 0, 0, 2, 2 }, lights.Select(l => l.GetComponent<sc_trafic_light>().num));
		float timer = lights[0].GetComponent<sc_trafic_light>().random_timer;
		Assert.InRange(timer, 0.1f, 2f);
		Assert.All(lights, l => Assert.Equal(timer, l.GetComponent<sc_trafic_light>().random_timer));
		Assert.All(lights, l => Assert.Same(parent.transform, l.parent));
		// Light 2 sits at its traffic point (20, 5, 0) offset by the crossroad's z 50.
		Assert.Equal(new Vector3(20, 5, 50), lights[2].position);
		// Its yaw of 120 is the point's 90 plus its line's 30.
		Assert.Equal(120, lights[2].eulerAngles.y, 3);
		Assert.Same(Trigger(lights[3]).transform, lights[3].GetComponent<sc_trafic_light>()._collider);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(4)]
	public void CreateZnakLinksTheMainRoadSignsToTheSideRoadTriggers(int count)
	{
		// Keeps three or four traffic points, for a three-way or four-way crossroad.
		cross_sc.point_traffic = cross_sc.point_traffic.Take(count).ToArray();
		RoadBuilderObject ob = new GameObject("objects").AddComponent<RoadBuilderObject>();
		// Slot 1 is filled because CreateZnak is called with 1.
		ob.znak_gd = new[] { null, Prop("give_way", false) };
		ob.znak_yd = new[] { null, Prop("yield", false) };
		cross_sc.CreateZnak(rb, ob, 1, parent.transform);
		Transform[] signs = cross_sc.traffic;
		Assert.Equal(new[] { "give_way", "give_way", "yield" }, signs.Take(3).Select(s => s.name));
		// The side-road sign stands at 4.2 rather than the traffic point's height of 5, and its
		// trigger is 9 wide.
		Assert.Equal(new Vector3(20, 4.2f, 50), signs[2].position);
		Assert.Equal(9, Trigger(signs[2]).size.x);
		// The second side trigger exists only when a fourth traffic point was kept.
		Transform side2 = count > 3 ? signs[3].FindChild("collider") : null;
		foreach (Transform main in signs.Take(2))
		{
			sc_rb_znak znak = main.FindChild("collider").GetComponent<sc_rb_znak>();
			Assert.Same(signs[2].FindChild("collider"), znak.collider1);
			Assert.Same(side2, znak.collider2);
		}
		// The side-road sign itself links to no other trigger.
		Assert.Null(signs[2].FindChild("collider").GetComponent<sc_rb_znak>().collider1);
	}
}
