using UnityEngine;

/// <summary>
/// On every vehicle: its controls, seats and health, read by the vehicle scripts (sc_car, sc_car2,
/// sc_motobike_js, sc_helecopter). It adds itself to game_sc.vehicle when it starts.
/// </summary>
[System.Serializable]
public class sc_vehicle : MonoBehaviour {
	public bool engine_work;
	public float throttle;
	public float steer;
	public Vector3 rotate;
	public Vector3 target_pos;
	public bool fire;
	public ClassVehiclePlace[] place;
	public Transform driver;
	public int limit_speed = 100;
	public float max_speed = 160;
	public bool back_speed;
	public bool boat;
	public bool police;
	public bool health_bar;
	// Cleared for a garage car, so that it is kept.
	public bool dellete = true;
	public sc_game game_sc;
	public float health = 1000;
	private bool death;

	public virtual void Start () {
		if (!game_sc)
			game_sc = (sc_game)GameObject.Find("Game").GetComponent(typeof(sc_game));
		game_sc.vehicle.Add(transform);
	}

	public virtual void EngineStart () {
		if (GetComponent(typeof(sc_car)))
			((sc_car)GetComponent(typeof(sc_car))).EngineStart();
		else if (GetComponent(typeof(sc_car2)))
			((sc_car2)GetComponent(typeof(sc_car2))).EngineStart();
		else if (GetComponent(typeof(sc_motobike_js)))
			((sc_motobike_js)GetComponent(typeof(sc_motobike_js))).EngineStart();
		else if (GetComponent(typeof(sc_helecopter)))
			((sc_helecopter)GetComponent(typeof(sc_helecopter))).EngineStart();
	}

	/// <summary>
	/// At 0 health the vehicle dies, once: the engine stops and its scripts get Death.
	/// </summary>
	public virtual void Damage (float _damage, Transform _attacker) {
		health -= _damage;
		if (health <= 0 && !death)
		{
			death = true;
			health = 0;
			SendMessage("EngineStop", SendMessageOptions.DontRequireReceiver);
			engine_work = false;
			SendMessage("Death", SendMessageOptions.DontRequireReceiver);
		}
	}
}
