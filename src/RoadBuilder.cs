using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the object named "RoadBuilder": the road builder's settings; patch collects every lane point
/// the roads and crossroads create.
/// </summary>
[System.Serializable]
public class RoadBuilder : MonoBehaviour {
	public bool draw;
	public List<Transform> patch = new List<Transform>();
	public int road_width;
	public int cross_width;
	// Lane counts of the main road's two directions, and of the cross road's.
	public int motion_point1;
	public int motion_point2;
	public int motion_point2_1;
	public int motion_point2_2;
}
