/*
 * Swaps the heights of this object and two optional colliders when something enters its trigger.
 * Start records the colliders' and this object's starting heights in the x, y and z of col_pos.
 * One second later, SetPosition1 drops the colliders 20 units below those heights and puts this
 * object at its own. A trigger entry calls SetPosition2, which raises the colliders back and drops
 * this object 20 units, and Activate restores the first layout two seconds later.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class sc_rb_znak : MonoBehaviour 
{

	public  Transform collider1;
	public  Transform  collider2;
	
	// позиции
	private  Vector3  col_pos;
	
	/// <summary>
	/// Stays set from a trigger entry until Activate runs, so further entries in that time neither
	/// move anything nor start another timer.
	/// </summary>
	private bool activate;

	// берём позиции
	public virtual void  Start () {
		// найти колайдер
		if(collider1)
		col_pos.x = collider1.position.y;
		if(collider2)
		col_pos.y = collider2.position.y;
		
		// позиция
		col_pos.z = transform.position.y;
		
		Invoke("SetPosition1", 1); // таймер запуска спавна
	}
	
	
	
	public virtual void  OnTriggerEnter ( Collider _collision){
		if(!activate)
		{
			SetPosition2();
			activate = true;
			// перезапуск
			Invoke("Activate", 2);
		}
	}
	
	public virtual void Activate(){
			SetPosition1();
			activate = false;
	}
	
	// -1
	public virtual void  SetPosition1 (){
		if(collider1)
		if(collider1.position.y != col_pos.x - 20)
		{
			Vector3 pos = collider1.position;
			pos.y = col_pos.x - 20;
			collider1.position = pos;
		}

		if(collider2)
		if(collider2.position.y != col_pos.y - 20)
		{
			Vector3 pos = collider2.position;
			pos.y = col_pos.y - 20;
			collider2.position = pos;
		}
		
		Vector3 self_pos = transform.position;
		self_pos.y = col_pos.z;
		transform.position = self_pos;
	}
	
	// +1
	public virtual void  SetPosition2 (){
		if(collider1)
		if(collider1.position.y != col_pos.x)
		{
			Vector3 pos = collider1.position;
			pos.y = col_pos.x;
			collider1.position = pos;
		}

		if(collider2)
		if(collider2.position.y != col_pos.y)
		{
			Vector3 pos = collider2.position;
			pos.y = col_pos.y;
			collider2.position = pos;
		}
		
		Vector3 self_pos = transform.position;
		self_pos.y = col_pos.z - 20;
		transform.position = self_pos;
	}
	
	public virtual void  Main () {
	}
	
	
}
