using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class sc_spawner : MonoBehaviour {
	
	// Класс сохраняет объекты, отвечает за их удаление
	//
	public float MaxSpawnDistance; //Максимальное растояние спавна
	public float MinSpawnDistance; // Минимальное растояние до игрока
	public float DestroyDistance; //При таком расстояние объекты будут удаляться
	//
	public List<Transform> vehicle = new List<Transform>();
	public List<Transform> mans = new List<Transform>();
	//
    public int CarDensity;    // Кол-во создаваемых машин за цикл спавна
    public int ManDensity;    // Кол-во создаваемых пешех за цикл спавна
	//
	public Transform Player;
	//
	public bool DrawArea;
	//
	private sc_game game_sc;
	public Transform _collider;
	public float _timer;
	private List<Transform> _cars = new List<Transform>();

	public virtual void Start () {
		_timer = 0;
		game_sc = (sc_game)GetComponent(typeof(sc_game));
		//
		UpdateSpawnDistance();
	}
	
	public void  UpdateSpawnDistance (){
		MinSpawnDistance = PlayerPrefs.GetInt("camera_distance") / 2.3f; //Определяем расположение объектов для спавна относительно ближнего вида камеры.
		MaxSpawnDistance = MinSpawnDistance + 30; //Максимальное растояние в зависимости от ближнего растояния.
		// camera_distance / 100 is integer division, so the extra margin grows in steps of 10.
		// Example with 250: Min 108.7, Max 138.7, Destroy 138.7 + 10 * 2 = 158.7. Below 100 the
		// margin is 0 and Destroy equals Max.
		DestroyDistance = MaxSpawnDistance + 10 * (PlayerPrefs.GetInt("camera_distance") / 100); //Дальнее растояние удаления объектов в зависимости от ближнего растояния.
	}
	
	public virtual void Update () {
	// Once a second a spawn cycle places up to CarDensity placeholders on nodes of the spawn ring.
	_timer += Time.deltaTime;
	if(_timer > 1) {
		_timer = 0;
		SpawnCars ();
	}
	// Удаляем ненужные объекты которые дальше чем DestroyDistance от игрока
	// Backwards, so the RemoveAt in DestroyUnneededObject does not skip the next vehicle.
	for(int i = vehicle.Count - 1; i >= 0; i--) {
		if(vehicle[i] != null) {
			if(Vector3.Distance(Player.position, vehicle[i].transform.position) > DestroyDistance)
				DestroyUnneededObject (i);
		}
	}
	}
	
	public void  DestroyUnneededObject ( int _id  ){
		// Удаляем машину
		// Если в машине есть водитель, удаляем и его
		if(((sc_vehicle)vehicle[_id].GetComponent(typeof(sc_vehicle))).place[0].man)
			Destroy(((sc_vehicle)vehicle[_id].GetComponent(typeof(sc_vehicle))).place[0].man.gameObject);
		// Destroy is deferred to the end of the frame, so vehicle[_id] and its driver can still be
		// read by the Remove calls below. RemoveAt must stay last because it shifts the list.
		Destroy(vehicle[_id].gameObject);
		// Удаляем объект из спавнера
		game_sc.vehicle.Remove(vehicle[_id]);
		game_sc.man.Remove(((sc_vehicle)vehicle[_id].GetComponent(typeof(sc_vehicle))).place[0].man);
		vehicle.RemoveAt(_id);
	}
	
	public void  SpawnCars (){
		TrafficSystemNode[] nodes = GetNodesInSpawnArea();
		int start = Random.Range(0, nodes.Length);
		for(int i = 0; i < CarDensity && i < nodes.Length; i++) {
			TrafficSystemNode node = nodes[(start + i) % nodes.Length];
			Transform placeholder = (Transform)Instantiate(_collider, node.transform.position, node.transform.rotation);
			sc_collider_creator creator_sc = (sc_collider_creator)placeholder.GetComponent(typeof(sc_collider_creator));
			creator_sc.target = node;
			creator_sc.spawner = this;
			creator_sc.game_sc = game_sc;
			creator_sc.info_sc = (sc_info)GetComponent(typeof(sc_info));
			creator_sc.creator_sc = (sc_vehicle_creator)GetComponent(typeof(sc_vehicle_creator));
			creator_sc.creator_sc.vehicle.Add(placeholder);
		}
	}
	
	public TrafficSystemNode[] GetNodesInSpawnArea (){
		// Возвращем массив ноды что попадают в наш радиус спавна
		List<TrafficSystemNode> nodes = new List<TrafficSystemNode>();
		// Keeps nodes strictly between MinSpawnDistance and MaxSpawnDistance, a ring around the
		// player that matches the gizmo spheres.
		for(int i = 0; i < TrafficNodeContainer.NodeContainer.Count; i++) {
			//Если растояние до Node больше чем минимальное расстояние и меньше чем максимальное.
			if(Vector3.Distance(TrafficNodeContainer.NodeContainer[i].transform.position, Player.position) > MinSpawnDistance 
				&& Vector3.Distance(TrafficNodeContainer.NodeContainer[i].transform.position , Player.position) < MaxSpawnDistance)
			//Идем циклом по Node проверяя удовлетворяет ли она условию, если да добавляем.
			nodes.Add(TrafficNodeContainer.NodeContainer[i]);
		}
		return nodes.ToArray();
	}
	
	public PedestrianNode[] GetPedestrianNodesInSpawnArea (){
		// Возвращем массив нод пешеходов что попадают в наш радиус спавна
		List<PedestrianNode> nodes = new List<PedestrianNode>();
		for(int i = 0; i < TrafficNodeContainer.PedestrianNodes.Count; i++) {
			//Если растояние до Node больше чем минимальное расстояние и меньше чем максимальное.
			if(Vector3.Distance(TrafficNodeContainer.PedestrianNodes[i].transform.position, Player.position) > MinSpawnDistance 
				&& Vector3.Distance(TrafficNodeContainer.PedestrianNodes[i].transform.position, Player.position) < MaxSpawnDistance)
			//Идем циклом по Node проверяя удовлетворяет ли она условию, если да добавляем.
			nodes.Add(TrafficNodeContainer.PedestrianNodes[i]);
		}
		return nodes.ToArray();
	}
	
	public void  OnDrawGizmosSelected (){
		if(DrawArea) {
			//Указываем цвет рисования
			Gizmos.color = Color.blue;
			if(Player != null) {
				//Рисуем сферу минимального расстояния.
				Gizmos.DrawWireSphere(Player.position, MinSpawnDistance);
				//Рисуем сферу максимального расстояния спавна.
				Gizmos.DrawWireSphere(Player.position, MaxSpawnDistance);
			}
		}
	}
}
