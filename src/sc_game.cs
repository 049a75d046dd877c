using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the object named "Game": the live vehicles and men, which add themselves when they start, and
/// the shared sounds and car colours.
/// </summary>
[System.Serializable]
public class sc_game : MonoBehaviour {
	public List<Transform> vehicle = new List<Transform>();
	public List<Transform> man = new List<Transform>();
	public AudioClip sound_skid;
	public AudioClip[] sound_car_crush;
	// 1 paints each new vehicle with a random entry of car_color.
	public int car_colorran;
	public Color[] car_color;
	public int language;
}
