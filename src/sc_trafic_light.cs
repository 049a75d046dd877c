/*
 * Cycles a traffic light. After random_timer seconds, Timer shows the light at index num,
 * schedules itself again after timer[num] seconds, and then advances num, wrapping to 0 after the
 * last light. Each switch also moves _collider: indices 0, 1 and 3 keep it at its starting height,
 * and any other index drops it 20 units.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class sc_trafic_light : MonoBehaviour 
{
		public Transform[] _light;
		
		/// <summary>
		/// Needs at least as many entries as _light, since Timer indexes it with num.
		/// </summary>
		public float[] timer;
		
		public Transform  _collider;
		
		public int num;
		
		private float col_pos;
		
		public float random_timer;
		
		public virtual void  Start () {
		col_pos = _collider.position.y;
		
		Invoke("Timer", random_timer);
	}
	
	// 0 - зел, 1 - жёл, 2 - кр
	public virtual void  ActivateLight ( int _num){
		// off all light
		for(int a = 0; a < _light.Length; a++)
		_light[a].gameObject.SetActive(false);
		
		// on selected
		_light[_num].gameObject.SetActive(true);
		
		// включить коллайдер автобанов (будет работать с атомата авто)
		Vector3 vpos = _collider.position;
		switch(_num)
		{			
			case 0:
			case 1:
			case 3:			
				vpos.y = col_pos;
				break;
			default:
				vpos.y = col_pos - 20;	
			break;
		}
		_collider.position = vpos;
	}

	public virtual void  Timer (){
		ActivateLight(num);
		Invoke("Timer", timer[num]);
		num++;
		if(num > _light.Length - 1)
		num = 0;
	}
	
	public virtual void  Main () {
	}
	
	
}
