using UnityEngine;

/// <summary>
/// The AI of a man who is not the player.
/// </summary>
[System.Serializable]
public class sc_bot : MonoBehaviour {
	public sc_game game_sc;
}
