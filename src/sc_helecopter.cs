/*
 * Runs a helicopter's rotor animation, engine sound and flight on top of its sc_vehicle.
 * EngineStart and EngineStop set flags that Update uses to ramp rotor speed and pitch up or down;
 * when spin-up passes 1500 the engine is marked working and RotorActive swaps in the fast-rotor
 * models. While working, Update turns the drift of velocity from heading into steer and pitch
 * targets, adds lift to the rigidbody and eases the body toward those angles. Death pays the
 * player and disables the bot.
 */
using UnityEngine;

[System.Serializable]
public class sc_helecopter : MonoBehaviour {
	public Transform rotor_0;
	public Transform rotor_1;
	private Transform body;
	private Transform controller;
	private float rotor_speed;
	private sc_vehicle vehicle_sc;
	public AudioClip sound_engine_work;
	private AudioSource sound_engine;
	public bool engine_start;
	public bool engine_stop;
	public bool normalized;
	public bool death;
	public float velocity_angle;

	public sc_helecopter () {
		// Idle rotor speed, the base that spin-up multiplies.
		rotor_speed = 10;
	}

	public virtual void Start () {
		vehicle_sc = (sc_vehicle)GetComponent(typeof(sc_vehicle));
		body = transform.FindChild("body");
		controller = transform.FindChild("controller");
		if ((AudioSource)gameObject.GetComponent(typeof(AudioSource)))
			sound_engine = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
		else
			sound_engine = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
	}

	public virtual void Update () {
		if (engine_start)
		{
			// Grows 1% per frame: from 10 it needs about 504 frames to pass 1500, while pitch
			// climbs from 0.11 toward 1.6.
			rotor_speed *= 1.01f;
			sound_engine.pitch = 0.1f + rotor_speed / 1000;
			rotor_0.Rotate(new Vector3(0, rotor_speed * Time.deltaTime, 0));
			rotor_1.Rotate(new Vector3(rotor_speed * 2 * Time.deltaTime, 0, 0));
			if (!(rotor_speed <= 1500))
			{
				sound_engine.pitch = 1;
				// Working speed drops to 50 while the rotor_speed children stand in for visible
				// motion.
				rotor_speed = 50;
				engine_start = false;
				engine_stop = false;
				vehicle_sc.engine_work = true;
				RotorActive(false);
			}
		}
		if (engine_stop)
		{
			// Starts at the 1500 set by EngineStop and loses 1% per frame until below 10, then
			// stops the sound.
			rotor_speed *= 0.99f;
			sound_engine.pitch = 0.1f + rotor_speed / 1000;
			rotor_0.Rotate(new Vector3(0, rotor_speed * Time.deltaTime, 0));
			rotor_1.Rotate(new Vector3(rotor_speed * Time.deltaTime, 0, 0));
			if (!(rotor_speed >= 10))
			{
				rotor_speed = 10;
				engine_start = false;
				engine_stop = false;
				sound_engine.Stop();
			}
		}
		if (vehicle_sc.engine_work)
		{
			if (!death)
			{
				rotor_0.Rotate(new Vector3(0, rotor_speed * Time.deltaTime, 0));
				rotor_1.Rotate(new Vector3(rotor_speed * Time.deltaTime, 0, 0));
				var speed = GetComponent<Rigidbody>().velocity.magnitude;
				var headingAngles = Quaternion.LookRotation(transform.TransformDirection(Vector3.forward)).eulerAngles;
				var velocityAngles = Quaternion.LookRotation(GetComponent<Rigidbody>().velocity).eulerAngles;
				// Yaw of velocity minus yaw of the nose, passed through Functions.AngleSingle180.
				velocity_angle = Functions.AngleSingle180(velocityAngles.y - headingAngles.y);
				// Above speed 10, sideways drift between 30 and 150 degrees either way steers
				// against it at 0.05 per unit of speed, capped at 1; speed 12 gives steer of 0.6.
				if (!(speed <= 10))
				{
					if (!(velocity_angle <= 30) && !(velocity_angle >= 150))
						vehicle_sc.steer = -Mathf.Clamp(speed * 0.05f, -1, 1);
					if (!(velocity_angle >= -30) && !(velocity_angle <= -150))
						vehicle_sc.steer = Mathf.Clamp(speed * 0.05f, -1, 1);
					// Moving within 30 degrees of the nose pitches x to minus the speed and beyond
					// 150 to plus the speed, both capped at 40.
					if (normalized)
					{
						if (!(velocity_angle <= -30) && !(velocity_angle >= 30))
							vehicle_sc.rotate.x = -Mathf.Clamp(speed, -40, 40);
						if (velocity_angle < -150 || !(velocity_angle <= 150))
							vehicle_sc.rotate.x = Mathf.Clamp(speed, -40, 40);
					}
				}
			}
			else
				vehicle_sc.rotate.y = vehicle_sc.rotate.y + 100 * Time.deltaTime;
			// Lift along local up of 9.5 per second plus 5 per unit of throttle.
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity + (transform.TransformDirection(new Vector3(0, 9.5f + vehicle_sc.throttle * 5, 0)) * Time.deltaTime);
			// Roll target is 45 degrees per unit of steer, opposite in sign.
			transform.eulerAngles = Quaternion.Slerp(transform.rotation, Quaternion.Euler(vehicle_sc.rotate.x, vehicle_sc.rotate.y, -vehicle_sc.steer * 45), 1 * Time.deltaTime).eulerAngles;
		}
	}

	public virtual void EngineStart () {
		engine_start = true;
		engine_stop = false;
		sound_engine.clip = sound_engine_work;
		sound_engine.loop = true;
		sound_engine.Play();
	}

	public virtual void EngineStop () {
		vehicle_sc.engine_work = false;
		engine_start = false;
		engine_stop = true;
		// Spin-down in Update starts from full rotor speed, and RotorActive(true) brings back the
		// plain rotor models.
		rotor_speed = 1500;
		sound_engine.clip = sound_engine_work;
		sound_engine.Play();
		RotorActive(true);
	}

	public virtual void StopVehicle (float index) {
		vehicle_sc.rotate.x = 0;
	}

	public virtual void RotorActive (bool _bool) {
		rotor_0.FindChild("rotor").gameObject.SetActive(_bool);
		rotor_0.FindChild("rotor_speed").gameObject.SetActive(!_bool);
		rotor_1.FindChild("rotor").gameObject.SetActive(_bool);
		rotor_1.FindChild("rotor_speed").gameObject.SetActive(!_bool);
	}

	/// <summary>
	/// Pays 2000 to the sc_player on the game object before the bot is disabled.
	/// </summary>
	public virtual void Death () {
		(((sc_vehicle)GetComponent(typeof(sc_vehicle))).game_sc.transform.GetComponent(typeof(sc_player)) as sc_player).MoneyAdd(2000);
		(GetComponent(typeof(sc_helekop_bot)) as sc_helekop_bot).enabled = false;
		vehicle_sc.fire = false;
	}

	public virtual void OnGUI () {
	}

	public virtual void Main () {
	}
}
