/*
 * Serializable containers for per-mission lists: ClassCreate holds spawn records, ClassEdit holds
 * edit records for cars, men, objects, the player and a point, and ClassMissionObject holds
 * Transform lists for cars, men and objects. Each constructor fills its lists with empty List
 * instances, so code can add to them right after construction without a null check.
 */
using UnityEngine;

[System.Serializable]
public class ClassCreate {
	public bool draw = false;
	public bool car_draw= false;
	public bool man_draw = false;
	public bool object_draw = false;
	public System.Collections.Generic.List<ClassCarCreate> create_car;
	public System.Collections.Generic.List<ClassManCreate> create_man;
	public System.Collections.Generic.List<ClassObjectCreate> create_object;
	/// <summary>
	/// Only the three lists are created; the draw flags keep their false defaults.
	/// </summary>
	public ClassCreate() {
		create_car = new System.Collections.Generic.List<ClassCarCreate> ();
		create_man = new System.Collections.Generic.List<ClassManCreate> ();
		create_object = new System.Collections.Generic.List<ClassObjectCreate> ();
	}
}

[System.Serializable]
public class ClassEdit {
	public bool draw = false;
	public bool car_draw = false;
	public bool man_draw = false;
	public bool object_draw = false;
	public bool player_draw = false;
	public bool point_draw = false;
	public System.Collections.Generic.List<ClassCarEdit> car;
	public System.Collections.Generic.List<ClassManEdit> man;
	public System.Collections.Generic.List<ClassObjectEdit> @object;
	public ClassPlayerEdit player;
	public ClassPointEdit point;
	/// <summary>
	/// player and point are single records, not lists, and this constructor does not create them,
	/// so they stay null until assigned.
	/// </summary>
	public ClassEdit() {
		car = new System.Collections.Generic.List<ClassCarEdit> ();
		man = new System.Collections.Generic.List<ClassManEdit> ();
		@object = new System.Collections.Generic.List<ClassObjectEdit> ();
	}
}

/// <summary>
/// Unlike ClassCreate and ClassEdit, this holds Transform references directly rather than settings
/// records; ClassMission keeps one in its hidden objects field.
/// </summary>
[System.Serializable]
public class ClassMissionObject {
	public System.Collections.Generic.List<Transform> car;
	public System.Collections.Generic.List<Transform> man;
	public System.Collections.Generic.List<Transform> @object;
	public ClassMissionObject() {
		car = new System.Collections.Generic.List<Transform> ();
		man = new System.Collections.Generic.List<Transform> ();
		@object = new System.Collections.Generic.List<Transform> ();
	}
}
