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
	public gui_button2 garageNextButton;
	public gui_button2 garagePreviousButton;
	public Transform player_garage;
	public bool garage_car_next;
	public bool garage_car_previous;

	public virtual void Update () {
		// A touch gives one step: the flag is true for one frame, and the press is consumed.
		garage_car_next = garageNextButton.down_pressed;
		garage_car_previous = garagePreviousButton.down_pressed;
		garageNextButton.down_pressed = false;
		garagePreviousButton.down_pressed = false;
	}
}
