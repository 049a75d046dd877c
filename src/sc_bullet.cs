using UnityEngine;

/// <summary>
/// A fired bullet or rocket, given its power, blast radius, speed and target by the weapon.
/// </summary>
[System.Serializable]
public class sc_bullet : MonoBehaviour {
	public float power;
	public float exp_radius;
	public float _speed;
	public sc_game game_sc;
	public Transform target;
}
