/*
 * Aims the selected weapon's turret at vehicle_sc.target_pos each frame while the vehicle's engine
 * runs and its roll stays within ±90 degrees, then fires when vehicle_sc.fire is set. Shoot spawns
 * one bullet, flashes the muzzle and pushes the vehicle back. The shoot flag and fire_timer block
 * further shots until fire_rate has passed. After that, vehicle_sc.fire is cleared and, for
 * weapons with other_weapon active, OtherWeapon moves shoot_point to the next spot of a grid.
 * Start must run before Update, because Update reads the cached vehicle_sc.
 */
using UnityEngine;

[System.Serializable]
public class sc_vehicle_weapon : MonoBehaviour {
	public float turret_speed = 100.0f;
	
	public ClassVehicleWeapon[] weapon;
	
	public int weapon_index = 0;
	/// <summary>
	/// Added to w._return in Shoot to widen the random spread.
	/// </summary>
	public int metkost = 0;
	
	/// <summary>
	/// Stays true from a shot until fire_rate seconds have accumulated.
	/// </summary>
	public bool shoot;
	
	public Transform target;
	
	private sc_vehicle vehicle_sc;
	private Transform body;
	private Transform controller;
	private float fire_timer = 0.0f;
	private sc_game game_script;

	public virtual void Start () {
		game_script = GameObject.Find("Game").GetComponent(typeof(sc_game)) as sc_game;
		vehicle_sc = GetComponent(typeof(sc_vehicle)) as sc_vehicle;
		
		body = transform.FindChild("body");
		controller = transform.FindChild("controller");
		
	}

	public virtual void Update () {
		if (vehicle_sc.engine_work)  {
			
			if (weapon.Length > 0) {
				// Assumes weapon_index is a valid index into weapon.
				ClassVehicleWeapon w = weapon[weapon_index];
					if (Functions.AngleSingle180 (transform.localEulerAngles.z) < 90) {
						if (Functions.AngleSingle180 (transform.localEulerAngles.z) > -90) {
							if (vehicle_sc.engine_work && !w.rocket) {
								Vector3 lookAngles = Quaternion.LookRotation(vehicle_sc.target_pos - w.turret_point.position).eulerAngles;
								Vector3 rot = Vector3.zero;
								// The sign of each component of rot picks the turn direction on
								// that axis.
								rot = Functions.Angle180(w.turret_point.eulerAngles - lookAngles);
								
								if (rot.y > 0) {
									// The step is proportional to the error and is not scaled by
									// deltaTime. With rot.y = 10 and turret_speed 100,
									// Abs(10*100)/100 = 10, so the whole error is turned in one
									// frame.
									float tY = w.turret_point.localEulerAngles.y - Mathf.Abs(rot.y*turret_speed)/100;
									Vector3 rot1 = w.turret_point.localEulerAngles;
									rot1.y = tY;
									w.turret_point.localEulerAngles = rot1;
								} else if (rot.y < 0) {
									float tY = w.turret_point.localEulerAngles.y + Mathf.Abs(rot.y*turret_speed)/100;
									Vector3 rot1 = w.turret_point.localEulerAngles;
									rot1.y = tY;
									w.turret_point.localEulerAngles = rot1;
								}
								
								if (rot.x > 0) {
									// Pitch only moves while inside the limits -angle.x and
									// angle.y. The limit is tested before the step, so one step
									// can pass it.
									if (Functions.AngleSingle180(w.turret_point.localEulerAngles.x) > -w.angle.x) {
										float tX = w.turret_point.localEulerAngles.x - Mathf.Abs(rot.x*turret_speed)/100;
										Vector3 rot1 = w.turret_point.localEulerAngles;
										rot1.x = tX;
										w.turret_point.localEulerAngles = rot1;
									}
									
								} else if (rot.x < 0) {
									if (Functions.AngleSingle180(w.turret_point.localEulerAngles.x) < w.angle.y) {
										float tX = w.turret_point.localEulerAngles.x + Mathf.Abs(rot.x*turret_speed)/100;
										Vector3 rot1 = w.turret_point.localEulerAngles;
										rot1.x = tX;
										w.turret_point.localEulerAngles = rot1;
									}
								}
								// The visible turret copies the yaw of turret_point, and dulo
								// copies its pitch.
								if (w.turret != null) {
									float tY = w.turret_point.localEulerAngles.y;
									Vector3 rot1 = w.turret.localEulerAngles;
									rot1.y = tY;
									w.turret.localEulerAngles = rot1;
								}
								if (w.dulo != null) {
									float tX = w.turret_point.localEulerAngles.x;
									Vector3 rot1 = w.dulo.localEulerAngles;
									rot1.x = tX;
									w.dulo.localEulerAngles = rot1;
								}
							}
						}
					}
					
			
			if (vehicle_sc.fire) {	
				
				// With no bullets left nothing fires, and vehicle_sc.fire stays set.
				if (!shoot && w.bullets > 0) {
					shoot = true;
					Shoot();
				}
				
				if (shoot) {
					fire_timer += Time.deltaTime;
					// With fire_rate 0.5, frames add up until about half a second has passed, and
					// then the next shot is allowed.
					if (fire_timer >= w.fire_rate) {
						fire_timer = 0;
						shoot = false;
						vehicle_sc.fire = false;
						if (w.other_weapon.active)
							OtherWeapon();	
					}
				}
			}
			}
		}
	}

	public virtual void Shoot () {
		ClassVehicleWeapon w = weapon[weapon_index];
		
		w.bullets -=1;
		FireEffectTrue();
		// The muzzle flash shows for 0.05 seconds.
		Invoke ("FireEffectFalse", 0.05f);
		
		AudioSource.PlayClipAtPoint(w.sound_shoot, transform.position, 0.5f);
		
		// With _return plus metkost equal to 10, each angle offset falls between -1 and 1 degree.
		float return1 = Random.Range(-(w._return+metkost), (w._return+metkost))*0.1f;
		float return2 = Random.Range(-(w._return+metkost), (w._return+metkost))*0.1f;
		
		RaycastHit hit; 
		Vector3 ray_vector= new Vector3();
		// The aim point is the ray hit within 5000 units, or else a point 500 units ahead. The
		// bullet is pointed from shoot_point toward it, so shoot_point may sit away from
		// turret_point.
		if (Physics.Raycast (w.turret_point.position, w.turret_point.TransformDirection(Vector3.forward), out hit, 5000)) {
			ray_vector = hit.point;
		} else {
			ray_vector = w.turret_point.TransformPoint(new Vector3(0,0, 500));
		}
		
		Quaternion rot = Quaternion.LookRotation(ray_vector - w.shoot_point.position);
		Transform bullet = (Transform)Instantiate(w.bullet, w.shoot_point.position, rot );
		
		sc_bullet bullet_script = bullet.GetComponent(typeof(sc_bullet)) as sc_bullet;
		// The spread is added after spawning, on top of the aimed rotation.
		bullet.localEulerAngles = bullet.localEulerAngles + new Vector3(return1,return2,0);
		
		bullet_script.power = w.power;
		bullet_script.exp_radius = w.exp_radius;
		
		bullet_script._speed = w.bullet_speed;
		bullet_script.game_sc = game_script;
		
		if (target != null) bullet_script.target = target;
		
		
		// Recoil acts backward along the turret at turret_point, scaled by force*25. This needs a
		// Rigidbody on this object.
		GetComponent<Rigidbody>().AddForceAtPosition(w.turret_point.TransformDirection(Vector3.back)*w.force*25, w.turret_point.position );
	}
	
	/// <summary>
	/// Walks shoot_point over a grid of bullet_width columns by bullet_height rows, bullet_dis
	/// apart. It starts at centr_point, moves along +x and steps down in y.
	/// </summary>
	public virtual void OtherWeapon() {
		ClassVehicleWeapon w = weapon[weapon_index];
		
		Vector3 point = w.other_weapon.centr_point.localPosition;
		
		// The counter is raised before use. With bullet_width 3, calls place shoot_point at
		// columns 1 and 2, then the third call resets x to the column 0 position and moves down
		// one row.
		w.other_weapon.point_pos.x += 1;

		float x = point.x + w.other_weapon.bullet_dis*w.other_weapon.point_pos.x;
		
		Vector3 pos = w.shoot_point.localPosition;
		pos.x = x;
		w.shoot_point.localPosition = pos;
		
		if (w.other_weapon.point_pos.x >= w.other_weapon.bullet_width) {
			w.other_weapon.point_pos.x = 0;
			
			pos = w.shoot_point.localPosition;
			pos.x = point.x;
			w.shoot_point.localPosition = pos;
			
			w.other_weapon.point_pos.y += 1;
			
			float y = point.y - w.other_weapon.bullet_dis*w.other_weapon.point_pos.y;
			
			pos = w.shoot_point.localPosition;
			pos.y = y;
			w.shoot_point.localPosition = pos;
			
			if (w.other_weapon.point_pos.y >= w.other_weapon.bullet_height) {
				w.other_weapon.point_pos.y = 0;
				
				w.other_weapon.point_pos.x = 0;
				
				w.shoot_point.localPosition = point;
			}
		}
		
	}

	public virtual void FireEffectFalse () {
		ClassVehicleWeapon w = weapon[weapon_index];
		
		w.muzzle_flash.gameObject.SetActive(false);
	}
	
	
	public virtual void FireEffectTrue () {
		ClassVehicleWeapon w = weapon[weapon_index];
		
		w.muzzle_flash.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Hides the muzzle flash of every weapon, not only the selected one.
	/// </summary>
	public virtual void AllFireEffectFalse () {
		for (int i = 0; i < weapon.Length; i++) {
			ClassVehicleWeapon w = weapon[i];
			
			w.muzzle_flash.gameObject.SetActive(false);
			
		}
	}
	
	
}
