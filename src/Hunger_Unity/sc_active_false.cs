/*
 * Hides its own GameObject one second after Start, by scheduling ActivateFalse through Invoke with
 * a 1.0 second delay.
 */
using UnityEngine;

namespace Hunger_Unity
{
	[System.Serializable]
	public class sc_active_false : MonoBehaviour
	{
    
		public sc_active_false()
		{
			
		}
		
		public virtual void Start()
		{
			Invoke("ActivateFalse",1.0f);
		}
		
		public virtual void ActivateFalse()
		{
			gameObject.SetActive(false);
		}
		
		public virtual void Main()
		{

		}
	}
	
}
