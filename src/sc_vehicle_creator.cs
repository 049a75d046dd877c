using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the object named "Game": the vehicle placeholders still waiting to place their vehicle.
/// </summary>
[System.Serializable]
public class sc_vehicle_creator : MonoBehaviour {
	public List<Transform> vehicle = new List<Transform>();
}
