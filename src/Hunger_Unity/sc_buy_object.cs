/*
 * Holds data for a priced item: its _name, a price that defaults to 100, num, and the armor,
 * parachute and health flags.
 */
using UnityEngine;

namespace Hunger_Unity
{
	[System.Serializable]
	public class sc_buy_object : MonoBehaviour
	{
    
		public int price;
		public string _name;
		public int num;
    
	    public bool armor;
		public bool parachute;
		public bool health;
    
		public sc_buy_object()
		{
			price = 100;
		}
    
		public virtual void Main()
		{

		}
	}
	
}
