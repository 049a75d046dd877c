// Stand-in for a third-party traffic system's node and AI car controller, which are outside code
// and not to be had here. Only the members the scripts use.
using System.Collections.Generic;
using UnityEngine;

public class TrafficSystemNode : MonoBehaviour
{
	/// <summary>The nodes a car may drive on to from this one.</summary>
	public List<TrafficSystemNode> linkedNodes = new List<TrafficSystemNode>();

	/// <summary>One of the linked nodes, or null when there is none.</summary>
	public TrafficSystemNode GetNextNode()
	{
		return linkedNodes.Count == 0 ? null : linkedNodes[Random.Range(0, linkedNodes.Count)];
	}
}

public class RCCAICarController : MonoBehaviour
{
	public TrafficSystemNode TargetNode;
	public Transform target;
}
