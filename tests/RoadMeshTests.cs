/*
 * Tests a road mesh that binds mesh vertices to nearby control points and then moves them onto a
 * road's points. The mesh object stands at x 100 with its mesh child 5 ahead. Its points sit at z
 * 5 and z 15, over vertices 0, 1 and 3 of start.
 */
using UnityEngine;
using Xunit;

public class RoadMeshTests
{
	static readonly Vector3[] start = { new Vector3(0, 0, 0), new Vector3(0.3f, 0, 0), new Vector3(2, 0, 0), new Vector3(0, 0, 10) };
	sc_rb_road_mesh mesh_sc;
	MeshFilter filter;
	sc_rb_roadline road;

	public RoadMeshTests()
	{
		new TestScene();
		// The mesh object with its "road" child 5 units ahead, and its points on two of the vertices.
		GameObject ob = new GameObject("road_mesh");
		ob.transform.position = new Vector3(100, 0, 0);
		mesh_sc = ob.AddComponent<sc_rb_road_mesh>();
		GameObject child = TestScene.Child(ob, "road");
		child.transform.localPosition = new Vector3(0, 0, 5);
		filter = child.AddComponent<MeshFilter>();
		filter.sharedMesh = new Mesh { vertices = start };
		child.AddComponent<MeshRenderer>();
		mesh_sc.point = new[] { P(ob, 0, 0, 5), P(ob, 0, 0, 15) };
		mesh_sc.vertices = new[] { new ClassMeshVertices(), new ClassMeshVertices() };
		// The road whose points the mesh follows.
		GameObject r = new GameObject("road");
		road = r.AddComponent<sc_rb_roadline>();
		road.point = new[] { P(r, 100, 1, 5), P(r, 100, 0, 17) };
	}

	static Transform P(GameObject parent, float x, float y, float z)
	{
		Transform t = TestScene.Child(parent, "p").transform;
		t.localPosition = new Vector3(x, y, z);
		return t;
	}

	[Fact]
	public void TheMeshBindsVerticesToItsPointsFollowsTheRoadsPointsAndTakesItsMaterials()
	{
		mesh_sc.RecVertices();
		// Vertices 0 and 1 lie 0 and 0.3 from point 0, and vertex 2 lies 2 away, so it is not
		// bound. Vertex 3, at child z 10, meets point 1 at z 15.
		Assert.Equal(new[] { 0, 1 }, mesh_sc.vertices[0].vertices);
		Assert.Equal(new[] { 3 }, mesh_sc.vertices[1].vertices);

		mesh_sc.DiformVertices(road.transform);
		// Vertices are kept in the "road" child's space; the one bound to no point stays.
		Vector3[] moved = filter.mesh.vertices;
		// Traced: road point 0 at world (100, 1, 5) is (0, 1, 0) in the child's space, and both of
		// its vertices take that position. Road point 1 at (100, 0, 17) gives (0, 0, 12).
		Assert.Equal(new[] { new Vector3(0, 1, 0), new Vector3(0, 1, 0), start[2], new Vector3(0, 0, 12) }, moved);

		Material[] materials = { new Material(), new Material() };
		mesh_sc.AplyMaterials(materials);
		Assert.Same(materials, filter.GetComponent<MeshRenderer>().materials);
		TestScene.NoScriptErrors();
	}

	[Theory]
	[InlineData(0.5f, true)]
	[InlineData(0.55f, false)]
	public void OnlyVerticesWithinHalfAUnitAreBound(float distance, bool bound)
	{
		mesh_sc.point[0].localPosition = new Vector3(0, distance, 5);
		mesh_sc.RecVertices();
		// Raising point 0 by 0.5 leaves vertex 0 right at the limit and still bound, while 0.55
		// puts it past the limit.
		Assert.Equal(bound, mesh_sc.vertices[0].vertices.Contains(0));
	}

	[Fact]
	public void EmptyPointsBindAndMoveNothing()
	{
		mesh_sc.point[1] = null;
		mesh_sc.RecVertices();
		Assert.Empty(mesh_sc.vertices[1].vertices);
		// With point 1 bound to no vertices and road point 0 empty, no vertex moves.
		road.point[0] = null;
		mesh_sc.DiformVertices(road.transform);
		Assert.Equal(start, filter.mesh.vertices);
	}
}
