/*
 * Water trigger volume that plays a splash scaled by mass when a body enters fast. While a body
 * stays inside, it pushes the body up, slows fast bodies and sets a submerged sc_man swimming.
 * Both handlers first move from a collider to the Rigidbody that owns it. The timer field holds
 * time between splashes.
 */
using UnityEngine;

[System.Serializable]
public class sc_water_physic : MonoBehaviour {
	public float force=1000;
	public float force_min=2;
	public Transform collision_transform;
	public AudioClip sound_hit;
	public Transform[] particle_hit;
	public float timer;
	
	public void  Start (){
		
	}
	
	public void  Update (){
		
	}
	
	public void  OnTriggerEnter ( Collider  _collision  ){
		collision_transform=_collision.transform;
		var collision_t=_collision.transform;
		if(_collision && !_collision.isTrigger){
			// A child collider with no Rigidbody of its own is sent to the root's Rigidbody first,
			// else to its parent's, so checks and forces act on the body that moves.
			if(collision_t.parent&&!collision_t.GetComponent<Rigidbody>())
				if(collision_t.root.GetComponent<Rigidbody>())
					collision_t=collision_t.root;
				else if(collision_t.parent.GetComponent<Rigidbody>())
					collision_t=collision_t.parent;
			
			// Grows by the frame delta on each entry and is zeroed after a splash, so a splash
			// needs more than 0.01 seconds of counted entries and a speed above 5.
			timer+=Time.deltaTime;
		
			if(collision_t.GetComponent<Rigidbody>()&&timer>0.01f){
				if(collision_t.GetComponent<Rigidbody>().velocity.magnitude>5){
					timer=0;
					int part_i=0;
					float sound_v=0.2f;
					// Splash and volume by mass: up to 50 gives 0.2, above 50 gives 1, above 500 gives 2.
					if(collision_t.GetComponent<Rigidbody>().mass>500){
						part_i=2;
						sound_v=2;
					}else if(collision_t.GetComponent<Rigidbody>().mass>50){
						part_i=1;
						sound_v=1;
					}
					AudioSource.PlayClipAtPoint(sound_hit,collision_t.position,sound_v);
					Instantiate(particle_hit[part_i],collision_t.position,Quaternion.identity);
				}
			}
		}		
	}
	
	public void  OnTriggerStay ( Collider  _collision  ){
		collision_transform=_collision.transform;
		var collision_t=_collision.transform;
		if(_collision && !_collision.isTrigger){
			if(collision_t.parent&&!collision_t.GetComponent<Rigidbody>())
				if(collision_t.root.GetComponent<Rigidbody>())
					collision_t=collision_t.root;
				else if(collision_t.parent.GetComponent<Rigidbody>())
					collision_t=collision_t.parent;
			
			if(collision_t.GetComponent<Rigidbody>()){
				float water_mass=1.0f;
				// A positive value means the water's y lies above the body's centre of mass in
				// world space, so the body counts as submerged.
				var dif_pos=transform.position.y-collision_t.TransformPoint(collision_t.GetComponent<Rigidbody>().centerOfMass).y;
				if(dif_pos>0){
					if(collision_t.GetComponent(typeof(sc_man))&&((sc_man)collision_t.GetComponent(typeof(sc_man))).doing!="swim")
						((sc_man)collision_t.GetComponent(typeof(sc_man))).Swim();
					var dir=(transform.position-collision_t.position).normalized;
					// A submerged body slower than 1 is pushed toward the water's origin and
					// mostly upward, for example (dir.x, 4, dir.z) times 800 for a mass of 80.
					if(collision_t.GetComponent<Rigidbody>().velocity.magnitude<1)
						collision_t.GetComponent<Rigidbody>().AddForce(new Vector3(dir.x,4,dir.z)*collision_t.GetComponent<Rigidbody>().mass*10);	
				}
				
				// Buoyancy applies whether or not the body is submerged, and the multiplier rises
				// with sinking speed: a y velocity of -3 gives 6, rising or resting gives 1, and
				// sinking faster than 5 caps it at 10.
				collision_t.GetComponent<Rigidbody>().AddForce(Vector3.up*force*collision_t.GetComponent<Rigidbody>().mass*water_mass*Mathf.Clamp(-collision_t.GetComponent<Rigidbody>().velocity.y*2,1,10));

				// Drag against the velocity, scaled by mass times 20, applies only above a speed
				// of 5.
				if(collision_t.GetComponent<Rigidbody>().velocity.magnitude>5)
					collision_t.GetComponent<Rigidbody>().AddForce(-collision_t.GetComponent<Rigidbody>().velocity*collision_t.GetComponent<Rigidbody>().mass*20);
			}
		}		
	}
}
