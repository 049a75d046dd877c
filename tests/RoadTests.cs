/*
 * Tests the road builder's road piece: resizing its edge points, sockets and lane points, laying
 * motion lanes into the builder's patch list, and drawing gizmos. The constructor builds a
 * straight road at x 100. Its socket 0 holds the far edge points and socket 1 the near ones.
 * Lines() counts the recorded gizmo lines of one colour, and the drawing tests send OnDrawGizmos
 * and then read the lines and spheres that EngineHost recorded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoadTests
{
	GameObject road;
	sc_rb_road road_sc;
	sc_rb_roadline line;
	RoadBuilder rb;

	public RoadTests()
	{
		new TestScene();
		rb = new GameObject("RoadBuilder").AddComponent<RoadBuilder>();
		// A straight road as its prefab holds it: edges at x ±6 from z 0 to 20, socket 0 at the far end.
		road = new GameObject("road");
		road.transform.position = new Vector3(100, 0, 0);
		line = road.AddComponent<sc_rb_roadline>();
		road_sc = road.AddComponent<sc_rb_road>();
		road_sc.point_left = new[] { P(road, -6, 0), P(road, -6, 20) };
		road_sc.point_right = new[] { P(road, 6, 0), P(road, 6, 20) };
		line.socket.Add(new ClassRoadSocket { socket = P(road, 0, 20) });
		line.socket[0].road_point.AddRange(new[] { road_sc.point_left[1], road_sc.point_right[1] });
		line.socket.Add(new ClassRoadSocket());
		line.socket[1].road_point.AddRange(new[] { road_sc.point_left[0], road_sc.point_right[0] });
		line.point_centr = new[] { P(road, 0, 10) };
		line.point_man = new[] { P(road, -7, 10), P(road, 7, 10) };
		line.width = 6;
		line.scale = 20;
	}

	static Transform P(GameObject parent, float x, float z)
	{
		Transform t = TestScene.Child(parent, "p").transform;
		t.localPosition = new Vector3(x, 0, z);
		return t;
	}

	static int Lines(Color c) { return EngineHost.GizmoLines.Count(l => l.color == c); }

	[Fact]
	public void ARoadIsResizedGetsLanePointsInThePatchAndDrawsThemWhileTheBuilderDraws()
	{
		// GetWidth(10, 30) moves the edges to x ±10 and the far end to z 30, which carries the
		// socket to 30 and the centre point to 15. GetManPointWidth(9) then puts the walkway
		// points at ±9.
		road_sc.GetWidth(10, 30);
		road_sc.GetManPointWidth(9);
		Assert.Equal(new Vector3(-10, 0, 30), road_sc.point_left[1].localPosition);
		Assert.Equal(new Vector3(10, 0, 0), road_sc.point_right[0].localPosition);
		Assert.Equal(30, line.socket[0].socket.localPosition.z);
		Assert.Equal(15, line.point_centr[0].localPosition.z);
		Assert.Equal(-9, line.point_man[0].localPosition.x);
		Assert.Equal(9, line.point_man[1].localPosition.x);

		line.width = 10;
		// Motion 0 gets one lane and motion 1 gets three, and the patch holds all four in that
		// order.
		road_sc.CreateMotion(0, new[] { 1, 3 }, rb);
		// 4 lanes across 20 units: a step of 5, each point in the middle of its step.
		Assert.Equal(new[] { -7.5f, -2.5f, 2.5f, 7.5f }, rb.patch.Select(p => p.localPosition.x));
		Assert.All(rb.patch, p => Assert.Equal(15, p.localPosition.z));
		Assert.All(rb.patch, p => Assert.Same(road.transform, p.parent));
		// patch[3] is the third point of motion 1, and motion 1 holds patch[1] through patch[3].
		Assert.Equal("mp_1_2", rb.patch[3].name);
		Assert.Equal(rb.patch.Skip(1), line.road_line[0].motion[1].point);

		rb.draw = true;
		// Linking a lane 0 point to patch[1] adds the link line, which ends 2 above that patch
		// point.
		line.road_line[0].motion[0].point[0].GetComponent<sc_rb_point>().point.Add(rb.patch[1]);
		road.SendMessage("OnDrawGizmos");
		// The edges pair socket 0 with socket 1; the sphere marks the middle of scale 20.
		Assert.Contains((new Vector3(90, 0, 30), new Vector3(90, 0, 0), Color.blue), EngineHost.GizmoLines);
		Assert.Equal(2, Lines(Color.blue));
		Assert.Equal(new Vector3(100, 0, 10), EngineHost.GizmoSpheres.Single().center);
		// Two arrow strokes a point: lane 0 white (plus its link), lane 1 yellow.
		Assert.Equal(3, Lines(Color.white));
		Assert.Equal(6, Lines(Color.yellow));
		Assert.Contains(EngineHost.GizmoLines, l => l.to == rb.patch[1].position + new Vector3(0, 2, 0));
		TestScene.NoScriptErrors();
	}

	[Fact]
	public void GetWidthKeepsEachPointsInnerOffsetAndCentresAnOddBendPoint()
	{
		road_sc.point_left[0].localPosition = new Vector3(-5, 0, 0);
		road_sc.point_right[0].localPosition = new Vector3(4, 0, 0);
		// Inner offsets are kept: left -5 is 1 inside the old -6, so it becomes -9, and right 4 is
		// 2 inside 6, so it becomes 8. The odd centre point lands midway, at 7.5.
		road_sc.GetWidth(10, 15);
		Assert.Equal(-9, road_sc.point_left[0].localPosition.x);
		Assert.Equal(8, road_sc.point_right[0].localPosition.x);
		Assert.Equal(15, line.socket[0].road_point[0].localPosition.z);
		Assert.Equal(0, line.socket[1].road_point[0].localPosition.z);
		Assert.Equal(7.5f, line.point_centr[0].localPosition.z);
	}

	[Fact]
	public void EachOfThreeMotionsGetsItsOwnLaneSlots()
	{
		line.width = 6;
		road_sc.CreateMotion(0, new[] { 1, 1, 1 }, rb);
		// Three lanes across 2 × 6 = 12 units step by 4, each point in the middle of its step: -4,
		// 0 and 4.
		Assert.Equal(new[] { -4f, 0f, 4f }, rb.patch.Select(p => p.localPosition.x));
	}

	[Fact]
	public void GizmosAreDrawnOnlyWhileAnObjectNamedRoadBuilderDraws()
	{
		rb.draw = true;
		rb.name = "Builder";
		// A builder with another name draws nothing even while draw is set, and with the right
		// name but draw off, nothing is drawn either.
		road.SendMessage("OnDrawGizmos");
		rb.name = "RoadBuilder";
		rb.draw = false;
		road.SendMessage("OnDrawGizmos");
		Assert.Empty(EngineHost.GizmoLines);
		Assert.Empty(EngineHost.GizmoSpheres);

		rb.draw = true;
		road.SendMessage("OnDrawGizmos");
		Assert.Equal(2, Lines(Color.blue));
		TestScene.NoScriptErrors();
	}
}
