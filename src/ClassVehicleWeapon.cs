using UnityEngine;

/// <summary>
/// One weapon of a vehicle: the turret parts, the bullet and its settings; angle limits the
/// barrel's pitch (x down, y up).
/// </summary>
[System.Serializable]
public class ClassVehicleWeapon {
	public Transform turret_point;
	public Transform turret;
	public Transform dulo;
	public Transform shoot_point;
	public Transform muzzle_flash;
	public Transform bullet;
	public float fire_angle;
	public float fire_rate;
	public float _return;
	public float power;
	public float exp_radius;
	public float bullet_speed;
	public float force;
	public int bullets;
	public bool rocket;
	public Vector2 angle;
	public ClassOtherWeapon other_weapon;
	public AudioClip sound_shoot;
}
