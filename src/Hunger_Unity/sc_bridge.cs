/*
 * Moves a bridge transform up or down every frame according to the traffic light's num. A value of
 * 1 latches raising, 2 latches lowering, and any other value keeps the last direction.
 */
using UnityEngine;

namespace Hunger_Unity
{
	[System.Serializable]
	public class sc_bridge : MonoBehaviour
	{
    
		public Transform bridge;
		public sc_trafic_light traffic;
		public AudioSource sound;
		private bool up;
    
		public virtual void Start()
		{
			
		}
		
		public virtual void Update()
		{
			if(1 == traffic.num)
				up = true;
			
			if(2 == traffic.num)
				up = false;
			
			if(up)
				Up();
			else
				Down();
		}
		
		public virtual void Up()
		{
			// Raises the bridge at 2 units per second until local y reaches 15, playing the sound
			// while it moves. If a step overshoots, the next frame clamps y back to 15.
			if(bridge.localPosition.y < 15)
			{
				 bridge.localPosition = new Vector3 (bridge.localPosition.x,bridge.localPosition.y+2*Time.deltaTime,bridge.localPosition.z);
				 if(!sound.isPlaying)
					sound.Play();
			}
			else if (bridge.localPosition.y > 15)
			{
				bridge.localPosition = new Vector3 (bridge.localPosition.x,15,bridge.localPosition.z);
			}
			
		}
		
		public virtual void Down()
		{
			// Mirrors Up: lowers toward 0 and clamps any overshoot below zero.
			if(bridge.localPosition.y > 0)
			{
				 bridge.localPosition = new Vector3 (bridge.localPosition.x,bridge.localPosition.y-2*Time.deltaTime,bridge.localPosition.z);
				 if(!sound.isPlaying)
					sound.Play();
			}
			else if (bridge.localPosition.y < 0)
			{
				bridge.localPosition = new Vector3 (bridge.localPosition.x,0,bridge.localPosition.z);
			}
			
		}
		
		public virtual void Main()
		{

		}
	}
	
}
