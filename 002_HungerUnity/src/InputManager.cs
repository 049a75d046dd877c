using UnityEngine;

/// <summary>
/// On the object named "MobileInput": the on-screen labels and buttons the scripts read.
/// </summary>
[System.Serializable]
public class InputManager : MonoBehaviour {
	public GUIText label_0;
	public GUIText label_1;
	public GUIText label_4;
	public int language_num;
	public gui_button2 factoryBuyButton;
	// The garage's next and previous buttons, shown while the player stands at the garage.
	public Transform player_garage;
	public bool garage_car_next;
	public bool garage_car_previous;
}
