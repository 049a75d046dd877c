/*
 * Serializable per-man edit settings with no behavior; it nests two ClassManSitCar records and
 * refers to minimap icon and weapon values declared elsewhere.
 */
using UnityEngine;

[System.Serializable]
public class ClassManEdit {
	public bool draw = false;
	public bool other_event = false;
	public int @event = 0;
	public int man = 0;
	/// <summary>
	/// team starts at -1, unlike the other integer fields here, which start at zero.
	/// </summary>
	public int team = -1;
	public int damage = 0;
	public int health = 0;
	public Transform set_position;
	public Transform target_point;
	public bool player_boss = false;
	public bool player_is_enemy = false;
	/// <summary>
	/// AI starts true here, while ClassManCreate starts its AI flag false.
	/// </summary>
	public bool AI = true;
	public bool get_out_car = false;
	public ClassManSitCar sit_car;
	public ClassManSitCar go_to_car;
	public bool go_to_target = false;
	public bool run = false;
	public bool delete_minimap_icon = false;
	public MisMiniMapIcon minimap_icon;
	public MisWeapon weapon;
}
