/*
 * Serializable per-object edit settings, listed in ClassEdit, with a target position, minimap icon
 * options and a destroy flag.
 */
using UnityEngine;

[System.Serializable]
public class ClassObjectEdit {
	public bool draw = false;
	public bool other_event = false;
	public int @event = 0;
	public int @object = 0;
	public Transform set_position;
	public bool delete_minimap_icon = false;
	public MisMiniMapIcon minimap_icon;
	public bool destroy = false;
}
