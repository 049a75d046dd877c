/*
 * A pickup that spins its visual child around the vertical axis and, when the player walks into
 * its trigger outside a vehicle, applies an effect chosen by type (armor, full health, a weapon or
 * a parachute), plays a sound and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class sc_object : MonoBehaviour {
	
	// Класс предмета для: брони, патронов, аптечки, оружия
	public object_type type;
	public Transform @object;
	//
	public AudioClip[] sound;
	/// <summary>
	/// Read only for weapon pickups, where it is given, selected and has clips saved, in that
	/// order.
	/// </summary>
	public int weapon_num;
	//
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	if(@object) {
		Vector3 angles = @object.eulerAngles;
		// 50 degrees per second regardless of frame rate, so at 60 fps each frame adds about 0.83
		// degrees.
		angles.y += 50 * Time.deltaTime;
		@object.eulerAngles = angles;
	}
	
	}
	
	public void  OnTriggerEnter ( Collider _collision  ){
		if(_collision) {
			// Обработка подбора предмета игроком
			if (_collision.GetComponent(typeof(sc_man)) != null && ((sc_man)_collision.GetComponent(typeof(sc_man))).player && ((sc_man)_collision.GetComponent(typeof(sc_man))).doing != "sit_vehicle") {
				// The sound array must have an entry at the integer value of this pickup's type.
				sc_man man_sc = ((sc_man)_collision.GetComponent(typeof(sc_man)));
				// броня
				if(type == object_type.armor)
					man_sc.GiveArmor (1000);
				// лечим
				else if(type == object_type.health)
					man_sc.health = man_sc.max_health;
				// оружие
				else if(type == object_type.weapon) {
					((sc_weapon)_collision.GetComponent(typeof(sc_weapon))).WeaponGive(weapon_num, false, 0, 0);
					((sc_weapon)_collision.GetComponent(typeof(sc_weapon))).WeaponSelectType(weapon_num);
					((sc_weapon)_collision.GetComponent(typeof(sc_weapon))).WeaponSaveIncClips(weapon_num);
				}
				// парашют
				else if(type == object_type.parachute)
					man_sc.GiveParachute ();
			
				// проигрываем звук
				AudioSource.PlayClipAtPoint(sound[(int)type], transform.position, 1);
				// уничтожаем предмет
				Destroy(gameObject);
			}
		}
	}
}
