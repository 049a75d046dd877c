/*
 * Serializable pair of an activate flag and an event integer, used by ClassNextEvent.
 */
using UnityEngine;

[System.Serializable]
public class ClassOtherEvent {
	public bool activate = false;
	public int @event = 0;
}
