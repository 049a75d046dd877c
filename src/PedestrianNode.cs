using UnityEngine;

/// <summary>
/// A pedestrian path node; only its position is read.
/// </summary>
[System.Serializable]
public class PedestrianNode : MonoBehaviour {
}
