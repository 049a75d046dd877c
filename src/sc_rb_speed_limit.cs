/*
 * Stores one integer speed limit on a game object, set to 90 by its constructor.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class sc_rb_speed_limit : MonoBehaviour 
{
	public int speed_limit;
	// factory method
	public sc_rb_speed_limit (){
		speed_limit = 90;
	}
	public virtual void  Main () {
	}
	
	
}
