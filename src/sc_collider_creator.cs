/*
 * Spawns one traffic vehicle or boat at this marker, unless a vehicle or person enters its trigger
 * first. Start reshapes the box collider for moving traffic, then schedules Create at half a
 * second and Delete at one second, so the marker removes itself either way. Create drops the spawn
 * point onto the ground, picks a prefab and, for moving traffic, sets its speed, aims it at the
 * next node, registers it with the spawner and seats a driver.
 */
using UnityEngine;

[System.Serializable]
public class sc_collider_creator : MonoBehaviour {
	public Transform vehicle;
	public Transform vehicle_old;
	public ClassPointCar point;
	public ClassVehicleArea area;
	public ClassMan man;
	public sc_info info_sc;
	public sc_game game_sc;
	public sc_vehicle_creator creator_sc;
	public TrafficSystemNode target;
	public sc_spawner spawner;
	/// <summary>
	/// Cleared by OnTriggerEnter so that a pending Create spawns nothing once the space is taken.
	/// </summary>
	public bool canCreate;

	public virtual void Start () {
		canCreate = true;
		if (point.boat)
			transform.localScale = transform.localScale * 2;
		if (!point.stop)
		{
			// Moving traffic gets a box 12 long centred 3 forward, so it spans from 3 behind to 9
			// ahead in local units; stopped points keep the prefab's box.
			var colliderLength = 12;
			Vector3 size = ((BoxCollider)GetComponent(typeof(BoxCollider))).size;
			size.z = colliderLength;
			((BoxCollider)GetComponent(typeof(BoxCollider))).size = size;
			var colliderOffset = 3;
			Vector3 center = ((BoxCollider)GetComponent(typeof(BoxCollider))).center;
			center.z = colliderOffset;
			((BoxCollider)GetComponent(typeof(BoxCollider))).center = center;
		}
		Invoke("Create", 0.5f);
		Invoke("Delete", 1f);
	}

	public virtual void OnTriggerEnter (Collider _collision) {
		if (_collision.tag == "vehicle" || _collision.tag == "man")
		{
			canCreate = false;
			GameObject.Destroy(gameObject);
		}
	}

	public virtual void Create () {
		if (canCreate)
		{
			RaycastHit hit;
			Vector3 spawnPosition = transform.position;
			if (Physics.Raycast(transform.position, new Vector3(0, -1, 0), out hit, 100))
			{
				// One unit above the first ground hit within 100 below; with no hit the marker's
				// own height stays.
				spawnPosition.y = hit.point.y + 1;
			}
			if (point.boat)
				vehicle = info_sc.boat_ob[man.boat[Random.Range(0, man.boat.Count)]];
			else
			{
				// Random.Range excludes its upper bound, so rolls 981 to 999 (19 in 1000) pick the
				// last car prefab and all other rolls pick evenly among the rest.
				var roll = Random.Range(0, 1000);
				if (roll > 980)
					vehicle = info_sc.car_ob[info_sc.car_ob.Length - 1];
				else
					vehicle = info_sc.car_ob[Random.Range(0, info_sc.car_ob.Length - 1)];
			}
			Transform newVehicle = (Transform)Instantiate(vehicle, spawnPosition, transform.rotation);
			var vehicleScript = (sc_vehicle)newVehicle.GetComponent(typeof(sc_vehicle));
			if (!point.stop)
			{
				// Within 20% of the area limit, e.g. a limit of 50 gives 40 to 60 before
				// truncation.
				vehicleScript.limit_speed = (int)Random.Range(area.limit_speed * 0.8f, area.limit_speed * 1.2f);
				vehicleScript.game_sc = game_sc;
				vehicleScript.boat = point.boat;
				spawner.vehicle.Add(newVehicle);
				// Steps to the next node before aiming, so the car faces the node after the one
				// this marker held.
				target = target.GetNextNode();
				newVehicle.transform.forward = (target.transform.position - newVehicle.transform.position).normalized;
				(newVehicle.GetComponent(typeof(RCCAICarController)) as RCCAICarController).TargetNode = target;
				(newVehicle.GetComponent(typeof(RCCAICarController)) as RCCAICarController).target = target.transform;
				Transform driver = null;
				// Index 0 of man_ob serves police drivers; other drivers draw from index 1 up.
				if (!vehicleScript.police)
					driver = (Transform)Instantiate(info_sc.man_ob[Random.Range(1, info_sc.man_ob.Length)]);
				else
					driver = (Transform)Instantiate(info_sc.man_ob[0]);
				// Parks the driver far below the scene before seating it in the first place.
				var hiddenHeight = -10000;
				Vector3 driverPosition = driver.position;
				driverPosition.y = hiddenHeight;
				driver.position = driverPosition;
				(driver.GetComponent(typeof(sc_man)) as sc_man).SitVehicle(newVehicle, vehicleScript.place[0], false);
				(driver.GetComponent(typeof(sc_man)) as sc_man).game_sc = game_sc;
				(driver.GetComponent(typeof(sc_bot)) as sc_bot).game_sc = game_sc;
			}
			creator_sc.vehicle.Remove(transform);
			GameObject.Destroy(gameObject);
		}
	}

	public virtual void OldCar (Transform _vehicle) {
		vehicle_old = _vehicle;
	}

	public virtual void Delete () {
		creator_sc.vehicle.Remove(transform);
		GameObject.Destroy(gameObject);
	}

	public virtual void Main () {
	}
}
