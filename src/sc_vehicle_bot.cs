using UnityEngine;

/// <summary>
/// The AI of a vehicle that is not the player's.
/// </summary>
[System.Serializable]
public class sc_vehicle_bot : MonoBehaviour {
	public sc_game game_sc;
}
