/*
 * Serializable seat settings, reused by ClassManEdit and ClassManCreate for both their sit_car and
 * go_to_car fields.
 */
using UnityEngine;

[System.Serializable]
public class ClassManSitCar {
	public bool draw = false;
	public bool other_event = false;
	public int @event = 0;
	public bool sit_car = false;
	public int car = 0;
	public bool set_place = false;
	/// <summary>
	/// place has no initializer, so it starts at the int default of zero.
	/// </summary>
	public int place;
	public bool engine_start = false;
	public bool racer = false;
}
