/*
 * After a random delay of up to one second, spawns a car from entry 4's car list, gives its
 * vehicle and bot scripts the game reference, and removes the marker.
 */
using UnityEngine;

[System.Serializable]
public class sc_cpc : MonoBehaviour {
	public sc_game script_game;
	public sc_info info_sc;

	public virtual void Start () {
		Invoke("CreateCar", Random.Range(0, 1f));
	}

	public virtual void CreateCar () {
		Transform carPrefab = info_sc.car_ob[info_sc.man[4].car[Random.Range(0, info_sc.man[4].car.Count)]];
		Transform car = (Transform)Instantiate(carPrefab, transform.position, transform.rotation);
		(car.GetComponent(typeof(sc_vehicle)) as sc_vehicle).game_sc = script_game;
		(car.GetComponent(typeof(sc_vehicle_bot)) as sc_vehicle_bot).game_sc = script_game;
		GameObject.Destroy(gameObject);
	}

	public virtual void Main () {
	}
}
