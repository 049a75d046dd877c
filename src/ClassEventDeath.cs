/*
 * Serializable plain record of three flags and two integers, all starting false or zero.
 */
using UnityEngine;

[System.Serializable]
public class ClassEventDeath {
	public bool draw = false;
	public bool activate = false;
	public bool other_event = false;
	public int @event = 0;
	public int @object = 0;
}
