/*
 * Serializable condition settings that ClassMission uses for next_event, mission_complete and
 * mission_failed. It groups lists of car and man death entries and distance checks with one
 * ClassSitCar, one ClassOtherEvent, a set of flags and counters, an audio clip and a timer.
 */
using UnityEngine;

[System.Serializable]
public class ClassNextEvent {
	public bool draw = false;
	public bool draw_car_death = false;
	public bool draw_man_death = false;
	public bool draw_distance = false;
	public bool draw_other_condition = false;
	public bool drugs = false;
	public bool activate = false;
	public bool next_event = false;
	public bool only_one_car_condition = false;
	public bool only_one_man_condition = false;
	public MisDistanceType type_distance;
	public bool only_one_condition_distance = false;
	public bool collect_destroy_object = false;
	public bool collect_delete_minimap = false;
	public int step = 0;
	public MisMiniMapIcon step_minimap_icon;
	public bool add_to_cars = false;
	public int cars_event = 0;
	public bool draw_timer = false;
	public AudioClip collect_audio;
	public float timer = 0.0f;
	public System.Collections.Generic.List<ClassEventDeath> car_death;
	public System.Collections.Generic.List<ClassEventDeath> man_death;
	public System.Collections.Generic.List<ClassMisDistance> distance;
	public ClassSitCar sit_car;
	public ClassOtherEvent other_event;
	/// <summary>
	/// temp_timer is public and serialized but hidden from the inspector; nothing in this class
	/// reads or writes it.
	/// </summary>
	[HideInInspector]
	public float temp_timer = 0.0f;
	/// <summary>
	/// Only the three lists are created; sit_car, other_event, step_minimap_icon and collect_audio
	/// are not set here.
	/// </summary>
	public ClassNextEvent () {
		car_death = new System.Collections.Generic.List<ClassEventDeath>();
		man_death = new System.Collections.Generic.List<ClassEventDeath>();
		distance = new System.Collections.Generic.List<ClassMisDistance>();
	}
}
