using UnityEngine;

/// <summary>
/// Marks a trigger of the garage; it holds nothing.
/// </summary>
[System.Serializable]
public class sc_trigger : MonoBehaviour {
}
