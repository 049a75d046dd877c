/*
 * Serializable settings held by ClassEdit for one point Transform, with position and minimap icon
 * options.
 */
using UnityEngine;

[System.Serializable]
public class ClassPointEdit {
	public Transform point;
	public Transform set_position;
	public bool delete_minimap_icon = false;
	public MisMiniMapIcon minimap_icon;
}
