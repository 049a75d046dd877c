/*
 * Spawned fire that destroys itself after five seconds and, from 0.01 seconds after start, damages
 * what it is attached to once per second: an sc_man in its hierarchy root, else an sc_vehicle,
 * else an active sc_object_death parent, naming root as the source.
 */
using UnityEngine;

[System.Serializable]
public class sc_fire : MonoBehaviour {
	public Transform root;
	
	public void  Start (){
		Object.Destroy(gameObject,5);
		Invoke("Damage",0.01f);
	}
	
	public bool Damage (){
		if(!gameObject.active)
			return true;
		
		if(transform.root.GetComponent(typeof(sc_man))){
			((sc_man)root.GetComponent(typeof(sc_man))).enemy=transform.root;
			((sc_man)transform.root.GetComponent(typeof(sc_man))).Damage(10,0,Vector3.zero,Vector3.zero,root);
		}else if(transform.root.GetComponent(typeof(sc_vehicle)))
			((sc_vehicle)transform.root.GetComponent(typeof(sc_vehicle))).Damage(100,root);
		else if(transform.parent&&transform.parent.gameObject.active&&transform.parent.GetComponent(typeof(sc_object_death)))
			((sc_object_death)transform.parent.GetComponent(typeof(sc_object_death))).Damage(10);
		
		// Reschedules itself every second, so the object takes about five hits before its Start
		// timer destroys it.
		Invoke("Damage",1);
		return true;
	}
}
