/// <summary>
/// Serializable container for one mission step, grouping two text slots, create and edit settings,
/// extra men and three ClassNextEvent records.
/// </summary>
[System.Serializable]
public class ClassMission {
	public bool draw = false;
	public bool draw_create = false;
	public bool draw_edit = false;
	public bool draw_end_event = false;
	public bool draw_text = false;
	public string[] text;
	public ClassCreate create;
	public ClassEdit edit;
	public System.Collections.Generic.List<ClassManEdit> man;
	public ClassNextEvent next_event;
	public ClassNextEvent mission_complete;
	public ClassNextEvent mission_failed;
	/// <summary>
	/// HideInInspector keeps objects out of the Unity inspector, while the public field is still
	/// serialized.
	/// </summary>
	[UnityEngine.HideInInspector]
	public ClassMissionObject objects;
	/// <summary>
	/// The constructor gives text two null slots and man an empty list; create, edit and the three
	/// ClassNextEvent fields are not created here.
	/// </summary>
	public ClassMission () {
		text = new string[2];
		man = new System.Collections.Generic.List<ClassManEdit>();
	}
}
