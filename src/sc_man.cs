using UnityEngine;

/// <summary>
/// A character, the player or a bot. It adds itself to game_sc.man when it starts.
/// </summary>
[System.Serializable]
public class sc_man : MonoBehaviour {
	public bool player;
	public bool cop;
	public bool danger;
	public bool at_the_roof;
	public bool parachute;
	// What the man is doing: "idle", "sit_vehicle", "go_out_vehicle", "swim", ...
	public string doing = "idle";
	public float health = 100;
	public float max_health = 100;
	public float armor;
	public Transform enemy;
	public Transform bip_target;
	public Transform vehicle;
	public Transform my_vehicle;
	public sc_game game_sc;
	private bool engine_sound;

	public virtual void Start () {
		if (!game_sc)
			game_sc = (sc_game)GameObject.Find("Game").GetComponent(typeof(sc_game));
		game_sc.man.Add(transform);
	}

	/// <summary>
	/// Armor takes the damage first, then health. A push, or health reaching 0, knocks the man down.
	/// </summary>
	public virtual void Damage (float _damage, float _force, Vector3 _direction, Vector3 _point, Transform _attacker) {
		if (_attacker)
			enemy = _attacker;
		armor -= _damage;
		if (armor < 0)
		{
			health += armor;
			armor = 0;
		}
		if (health < 0)
			health = 0;
		if (_force > 0 && GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().AddForceAtPosition(_direction * _force, _point);
		// Knocked out of a vehicle by a push, he stays where he falls.
		if (_force > 0 && doing == "sit_vehicle")
		{
			transform.parent = null;
			vehicle = null;
			doing = "idle";
		}
		if ((_force > 0 || health <= 0) && !GetComponent(typeof(sc_ragdoll)))
			gameObject.AddComponent(typeof(sc_ragdoll));
	}

	public virtual void GiveArmor (int _armor) {
		armor = _armor;
	}

	public virtual void GiveParachute () {
		parachute = true;
	}

	public virtual void Swim () {
		doing = "swim";
	}

	public virtual void Danger () {
		danger = true;
	}

	public virtual void StandUp () {
		doing = "idle";
	}

	/// <summary>
	/// Seats the man in the place. In the first place he drives and starts the engine: with its
	/// starting sound, or at once as spawned traffic needs.
	/// </summary>
	public virtual void SitVehicle (Transform _vehicle, ClassVehiclePlace _place, bool _engine_sound) {
		sc_vehicle vehicle_sc = (sc_vehicle)_vehicle.GetComponent(typeof(sc_vehicle));
		_place.man = transform;
		_place.use = true;
		transform.parent = _place.place_point;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		vehicle = _vehicle;
		doing = "sit_vehicle";
		if (player)
			my_vehicle = _vehicle;
		if (vehicle_sc.place[0] == _place)
		{
			vehicle_sc.driver = transform;
			engine_sound = _engine_sound;
			// A vehicle made this frame has not started yet, so its engine starts in the next one.
			Invoke("StartEngine", 0);
		}
	}

	public virtual void StartEngine () {
		if (engine_sound)
			((sc_vehicle)vehicle.GetComponent(typeof(sc_vehicle))).EngineStart();
		else
			vehicle.SendMessage("EngineWork");
	}
}
