using UnityEngine;

[System.Serializable]
public class sc_teleport : MonoBehaviour {
	// Класс для активации объектов
	// Отвечает за телепортацию игрока и включения-выключения объектов
	public Transform point;
	
	public Transform object_activate;
	public Transform object_deactivate;

	/// <summary>
	/// Only the player on foot triggers this. at_the_roof is set only when point exists. The
	/// objects toggle even without point, and if both fields name the same object it ends up
	/// deactivated.
	/// </summary>
	public void  OnTriggerEnter ( Collider _collision  ){
		// Определяем что срабатывает
		if(_collision) {
			// Обработка срабатывания для игрока
			if(_collision.GetComponent(typeof(sc_man)) != null && ((sc_man)_collision.GetComponent(typeof(sc_man))).player && ((sc_man)_collision.GetComponent(typeof(sc_man))).doing != "sit_vehicle") {
				// Направление телепортации
				if(point) {
					((sc_man)_collision.GetComponent(typeof(sc_man))).at_the_roof = true;
					// Отправляем в эту точку
					_collision.transform.position = point.position;
					_collision.transform.eulerAngles = point.eulerAngles;
				}
				// Объект для активации
				if(object_activate)
					object_activate.gameObject.SetActive(true);
				// объект для деактивации
				if(object_deactivate)
					object_deactivate.gameObject.SetActive(false);
			}
		}
	}
}
