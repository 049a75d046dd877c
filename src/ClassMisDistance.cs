/*
 * Serializable distance-condition settings with no behavior: a float threshold and from and to
 * endpoints, each given as a MisDistance value, an index, an optional event and a Transform.
 */
using UnityEngine;

[System.Serializable]
public class ClassMisDistance {
	public bool draw = false;
	public bool greater = false;
	public MisDistance type;
	public bool collect = false;
	public bool step_icon = false;
	public bool player_not_car = false;
	public bool other_event_from = false;
	public int event_from = 0;
	public bool other_event_to = false;
	public int event_to = 0;
	/// <summary>
	/// distance is the one float here; the endpoint indices are integers.
	/// </summary>
	public float distance = 0.0f;
	public MisDistance from;
	public int from_index = 0;
	public MisDistance to;
	public int to_index = 0;
	public Transform point_from;
	public Transform point_to;
}
