/*
 * Serializable spawn records for cars, men and plain objects; each pairs a Transform to create
 * with a Transform point and a minimap icon, and ClassCreate keeps a list of each kind.
 */
using UnityEngine;

[System.Serializable]
public class ClassCarCreate {
	public bool draw = false;
	public bool health_bar = false;
	public bool racer = false;
	public Transform car;
	public Transform point;
	public int health = 0;
	public MisMiniMapIcon minimap_icon;
}

[System.Serializable]
public class ClassManCreate {
	public bool draw = false;
	public Transform man;
	public Transform point;
	public bool player_boss = false;
	/// <summary>
	/// AI starts false here, unlike ClassManEdit, where it starts true.
	/// </summary>
	public bool AI = false;
	public ClassManSitCar sit_car;
	public ClassManSitCar go_to_car;
	/// <summary>
	/// health starts at zero, as in ClassCarCreate.
	/// </summary>
	public int health = 0;
	public MisMiniMapIcon minimap_icon;
	public MisWeapon weapon;
}

[System.Serializable]
public class ClassObjectCreate {
	public bool draw = false;
	public Transform @object;
	public Transform point;
	public MisMiniMapIcon minimap_icon;
}
