/*
 * Serializable per-car edit settings made only of public fields, with no behavior of its own;
 * ClassEdit keeps a list of them.
 */
using UnityEngine;

[System.Serializable]
public class ClassCarEdit {
	public bool draw = false;
	public bool other_event = false;
	public int @event = 0;
	public int car = 0;
	public Transform set_position;
	public Transform target_point;
	public int damage = 0;
	public int health = 0;
	public bool delete_minimap_icon = false;
	public MisMiniMapIcon minimap_icon;
	public bool engine_start = false;
	public bool health_bar = false;
	public bool go_to_target = false;
	/// <summary>
	/// stop_on_target is the only flag here that starts true.
	/// </summary>
	public bool stop_on_target = true;
}
