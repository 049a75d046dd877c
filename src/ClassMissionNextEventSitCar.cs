/*
 * Serializable conditions about sitting in cars: ClassSitCar covers the player and holds a list of
 * ClassMSC entries, each with its own man and car integers and optional events.
 */
using UnityEngine;

[System.Serializable]
public class ClassSitCar {
	public bool draw = false;
	public bool only_one_condition = false;
	public bool draw_player = false;
	public bool draw_man = false;
	public bool player_activate = false;
	/// <summary>
	/// player_sit_car starts true, and the constructor sets it to true again.
	/// </summary>
	public bool player_sit_car = true;
	public bool player_out_car = false;
	public int car = 0;
	public bool other_event = false;
	public int @event = 0;
	public System.Collections.Generic.List<ClassMSC> man_sit_car;
	/// <summary>
	/// The constructor creates an empty man_sit_car list, so entries can be added at once.
	/// </summary>
	public ClassSitCar () {
		player_sit_car = true;
		man_sit_car = new System.Collections.Generic.List<ClassMSC>();
	}
}

[System.Serializable]
public class ClassMSC {
	public bool draw = false;
	public bool activate = false;
	public int man = 0;
	public bool other_event = false;
	public int @event = 0;
	public int car = 0;
	public bool car_other_event = false;
	public int car_event = 0;
}
