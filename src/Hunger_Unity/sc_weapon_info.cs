/*
 * Holds a public ClassWeapon array; its methods are empty.
 */
using UnityEngine;

namespace Hunger_Unity
{
	[System.Serializable]
	public class sc_weapon_info : MonoBehaviour
	{
		public ClassWeapon[] weapon;

		public virtual void Start()
		{

		}
    
		public virtual void Main()
		{

		}
	}
	
}
