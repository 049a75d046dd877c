/*
 * Serializable player edit settings held by ClassEdit; team starts at -1.
 */
using UnityEngine;

[System.Serializable]
public class ClassPlayerEdit {
	public bool draw = false;
	public int team = -1;
	public Transform set_position;
	public bool police = false;
	public int add_star;
	public int damage = 0;
}
