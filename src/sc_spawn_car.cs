using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class sc_spawn_car : MonoBehaviour {
	
	// Класс отвечает за спавн транспорта в гараже
	// Спавнит купленный транспорт
	public int cars_max;
	public sc_info info_sc;
	public InputManager input_sc;
	public sc_game game_sc;
	public sc_player player_sc;
	public sc_trigger collider_create_sc;
	public sc_trigger collider_buy_sc;
	public List<ClassLanguage> text = new List<ClassLanguage>();
	//
	public GUIStyle gui_style_0;
	//
	private Transform car;
	private Transform car_used;
	private Transform player;
	private int slot;
	private int price;
	private int help_num;
	private float timer;
	private bool create;
	private bool player_here;
	private bool draw_price;
	private bool help;
	private float distance;
	
	public virtual void Start () {
		input_sc = (InputManager)GameObject.Find("MobileInput").GetComponent(typeof(InputManager));
		//
		slot = 0;
	}
	
	public virtual void Update () {
	// Если игрок создал транспорт
	if(create && player) {
		// Если игрок рядом
		distance = Vector3.Distance(transform.position, player.position);
		// Buttons work within 4 units and are hidden past 5. Between 4 and 5 nothing changes, so
		// the state does not flip back and forth at a single distance.
		if(distance < 4 && ((sc_man)player.GetComponent(typeof(sc_man))).doing != "sit_vehicle"
		 && ((sc_man)player.GetComponent(typeof(sc_man))).doing != "go_out_vehicle") {
			// Если еще кнопок нет, создаем их
			if(!input_sc.player_garage.gameObject.active) {
				// Показываем кнопки переключения транспорта
				if(PlayerPrefs.GetInt("car_1") >= 1)
					input_sc.player_garage.gameObject.SetActive(true);
				// Удаляем машину игрока из гаража, если она там была
				if(PlayerPrefs.GetInt("car_0") != 0)
					DestroyPlayerCar ();
			}
			// Игрок тут
			player_here = true;
			// Меняем машину
			if(input_sc.garage_car_next) {
				print ("next");
				// Удаляем текущюю машину
				DestroyCurrentCar ();
				// Создаем следующую
				CreateCar (1);
			}
			else if(input_sc.garage_car_previous) {
				print ("prev");
				// Удаляем текущюю машину
				DestroyCurrentCar ();
				// Создаем предыдущюю
				CreateCar (-1);
			}
		}
		// Если игрок садиться в транспорт скрываем кнопки
		else if(((sc_man)player.GetComponent(typeof(sc_man))).doing == "sit_vehicle") {
			if(input_sc.player_garage.gameObject.active) {
				// прячем кнопку
				input_sc.player_garage.gameObject.SetActive(false);
			}
		}
		// прячем игрока и кнопки если Игрок отдалился
		if(distance > 5 && player_here) {
			player_here = false;
			// Запускаем машину
			if(((sc_man)player.GetComponent(typeof(sc_man))).doing == "sit_vehicle") {
				create = false;
				// slot is unchanged and create was just cleared, so a fresh copy of the current
				// slot spawns on the pad. car now points at that copy, so DestroyCurrentCar no
				// longer reaches the car driven away.
				CreateCar (0);
			}
			// прячем кнопку
			input_sc.player_garage.gameObject.SetActive(false);
		}
	}
	}
	
	public void  OnTriggerEnter ( Collider _collision  ){
		// Создаем тачку
		if(_collision) {
			// When the player is driving, a vehicle collider is resolved to its driver, so
			// arriving by car also spawns the garage car.
			Transform cur_trans = _collision.transform;
			// Если игрок за рулем транспорта, берем водителя, иначе берем корневой объект персонажа
			if(cur_trans.root.GetComponent(typeof(sc_vehicle)) != null &&
			 ((sc_vehicle)cur_trans.root.GetComponent(typeof(sc_vehicle))).driver &&
			 ((sc_man)((sc_vehicle)cur_trans.root.GetComponent(typeof(sc_vehicle))).driver.GetComponent(typeof(sc_man))).player)
				cur_trans = ((sc_vehicle)cur_trans.root.GetComponent(typeof(sc_vehicle))).driver;
			else if(cur_trans.root.GetComponent(typeof(sc_man)) != null)
				cur_trans = cur_trans.root;
			// !create stops a second car from spawning while one is already on the pad.
			if(cur_trans.GetComponent(typeof(sc_man)) != null && ((sc_man)cur_trans.GetComponent(typeof(sc_man))).player && !create) {
				// Определяем игрока
				player = cur_trans;
				// Создаем транспорт
				CreateCar (0);
			}
		}
		else
			if(create)
				create = false;
	}
	
	public void  Create (){
		// Создаем автомобиль
		create = true;
		// Если в нашем наборе есть транспорт, то создаем его
		if(!car && PlayerPrefs.GetInt("car_0") != 0)
			car = (Transform)Instantiate(info_sc.car_shop[PlayerPrefs.GetInt("car_0")], transform.position, transform.rotation);
	}
	
	public void  DestroyCurrentCar (){
		// Удаляем текущюю машину
		if(car) {
			// удаляем транспорт из ссылки
			game_sc.vehicle.Remove(car);
			Destroy(car.gameObject);
			create = false;
		}
	}
	
	public void  DestroyPlayerCar (){
		// Удаляем машину игрока из гаража, если она там была
		Transform old_car = ((sc_man)player.GetComponent(typeof(sc_man))).my_vehicle;
		// The car on display is kept even when it is also the player's vehicle.
		if(old_car && old_car != car) {
			// удаляем транспорт из ссылки
			game_sc.vehicle.Remove(old_car);
			// удаляем машину
			Destroy(old_car.gameObject);
		}
	}
	
	/// <summary>
	/// Finds last_slot, the highest slot below cars_max whose car_N value is non-zero, then wraps
	/// slot into 0..last_slot. Example: car_0=3, car_1=0, car_2=7 gives last_slot=2. Stepping +1
	/// from 2 goes to 0, and stepping -1 from 0 goes to 2. A step passes over empty slots: +1 from 0
	/// goes to 2.
	/// </summary>
	public void  CreateCar (int _step){
		// Определяем сколько всего предметов
		int last_slot = 0;
		for(int number = 0; number < cars_max; number++) {
			if(PlayerPrefs.GetInt("car_" + number) != 0)
				last_slot = number;
		}
		// меняем текущую позицию
		do {
		slot += _step;
		// Корректируем если она выходит за пределы
		if(slot > last_slot)
			slot = 0;
		else if(slot < 0)
			slot = last_slot;
		} while(_step != 0 && slot != last_slot && PlayerPrefs.GetInt("car_" + slot) == 0);
		// Создаем следующую машину
		int shop_index = PlayerPrefs.GetInt("car_" + slot);
		// Если в нашем наборе есть транспорт, то создаем его
		if(shop_index != 0 && !create) {
			// машину создали
			create = true;
			// Создаем следующую машину
			car = (Transform)Instantiate(info_sc.car_shop[shop_index], transform.position, transform.rotation);
			// избегаем удаления
			((sc_vehicle)car.GetComponent(typeof(sc_vehicle))).dellete = false;
		}
	}
	
	public void  CarSit (){
		
	}
	
	public virtual void OnGUI () {
	// Уведомление
	if(help) {
		// отсчитываем время показа подсказки
		// Counted on the repaint alone, since OnGUI also runs for layout and input events.
		if(Event.current.type == EventType.Repaint)
			timer += Time.deltaTime;
		// Если надпись пропала
		if(timer >= 5) {
			timer = 0;
			help = false;
		}
		// Пишем текущую подсказку
		DrawText(new Vector2(Screen.width / 2, Screen.height / 4), text[game_sc.language].language[help_num], gui_style_0);
	}
	}
	
	public void  DrawText ( Vector2 _position ,   string _text ,   GUIStyle _style  ){ 
		// Текст
		GUI.color = Color.black;
		GUI.Label(new Rect(_position.x, _position.y, 100, 100), _text, _style); 
		GUI.color = Color.white;
		// The black label is drawn first, then the white one offset by 4 px on top, which gives a
		// drop shadow. GUI.color is left white.
		GUI.Label(new Rect(_position.x + 4, _position.y + 4, 100, 100), _text, _style); 
	} 
	
	/// <summary>
	/// Restarts the 5-second timer, so a new hint replaces the old one for the full time.
	/// </summary>
	public void  AddHelp ( int _num  ){
		// Выводим помощь
		timer = 0;
		help_num = _num;
		help = true;
	}
}
