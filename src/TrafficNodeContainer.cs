using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the object named "Game": gathers the scene's traffic and pedestrian nodes when it wakes.
/// </summary>
[System.Serializable]
public class TrafficNodeContainer : MonoBehaviour {
	public static List<TrafficSystemNode> NodeContainer = new List<TrafficSystemNode>();
	public static List<PedestrianNode> PedestrianNodes = new List<PedestrianNode>();

	public virtual void Awake () {
		NodeContainer = new List<TrafficSystemNode>(FindObjectsOfType<TrafficSystemNode>());
		PedestrianNodes = new List<PedestrianNode>(FindObjectsOfType<PedestrianNode>());
	}
}
