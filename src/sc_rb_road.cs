using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class sc_rb_road : MonoBehaviour 
{
	// Создание точек для 3-мерной модели дороги
		public Transform[] point_left;
		public Transform[] point_right;
	
	
	// буффер для переменных
		private Transform road_builder;
	
	// визуализация, gizmo
	public virtual void  OnDrawGizmos (){
		// The builder is looked up by name only while it is unset, and the lookup repeats on every
		// gizmo draw until an object named RoadBuilder exists.
		if(!road_builder)
			FindRoadBuilder();
		if(road_builder && road_builder.GetComponent(typeof(RoadBuilder)) && ((RoadBuilder) road_builder.GetComponent(typeof(RoadBuilder))).draw)
		{
			
			sc_rb_roadline rl =  (sc_rb_roadline) GetComponent(typeof(sc_rb_roadline));
			Gizmos.color = Color.blue;
			
			// Each index of socket 0 is paired with the same index of socket 1, so socket 1 needs
			// at least as many road points as socket 0.
			for(int a = 0; a < rl.socket[0].road_point.Count; a++)
				Gizmos.DrawLine(rl.socket[0].road_point[a].position, rl.socket[1].road_point[a].position);
			
			// The sphere marks the segment midpoint, scale/2 units along local forward; for scale
			// 20 it sits 10 units ahead of the origin.
			Gizmos.DrawWireSphere(transform.TransformPoint(Vector3.forward * ((sc_rb_roadline) GetComponent(typeof(sc_rb_roadline))).scale/2), 1);
			
			Gizmos.color = Color.white;
			
			if(rl.road_line.Count > 0)
			{
				// for all motions
				for(int motion_a = 0; motion_a < rl.road_line[0].motion.Count; motion_a++)
				{
					// change color for the MAN line
					if(motion_a == 1)
						Gizmos.color = Color.yellow;
					
					// for all points
					for(int point_a = 0; point_a < rl.road_line[0].motion[motion_a].point.Count; point_a++)
					{
						// draw first background
						Transform point = rl.road_line[0].motion[motion_a].point[point_a];
						// Arrows are drawn 2 units above the point, and each arrow head is two
						// strokes at ±30 degrees around the point's heading, with a length of 2
						// times the motion direction, so a negative direction flips the head.
						Vector3 vpos = point.position +  new Vector3(0, 2, 0);
						Gizmos.DrawLine(vpos,  RotPos(vpos, 90 + point.eulerAngles.y + 30, 2 * rl.road_line[0].motion[motion_a].direction));
						Gizmos.DrawLine(vpos,  RotPos(vpos, 90 + point.eulerAngles.y - 30, 2 * rl.road_line[0].motion[motion_a].direction));
						// draw derections
						
						int dir_a = 0;
						Transform point2;
						// The sc_rb_point component is fetched again on each check and each read,
						// so every lane point must carry one or the cast fails.
						for(; dir_a < ((sc_rb_point) rl.road_line[0].motion[motion_a].point[point_a].GetComponent(typeof(sc_rb_point))).point.Count; dir_a++)
						{
							point2 = ((sc_rb_point) rl.road_line[0].motion[motion_a].point[point_a].GetComponent(typeof(sc_rb_point))).point[dir_a];
							
							// if dir point exist
							if(point && point2)
							{
								Gizmos.DrawLine(vpos, point2.position + new Vector3(0, 2, 0));
							}
						}

					} // for all points
				} 
			} // if pointlane	
		}
	}
	
	// получить размер из вне
	public virtual void  GetWidth ( int _width,   int _scale){
		sc_rb_roadline road = (sc_rb_roadline) GetComponent(typeof(sc_rb_roadline));
		
		for(int a = 0; a < point_right.Length; a++)
		{
			Vector3 left_pos = point_left[a].localPosition;
			// The ±6 offsets assume the points sit 6 units out from centre; with x = -6 and width
			// 10 the new x is -10, so the old inner offset is kept and the edge moves to ±width.
			left_pos.x = -_width + (point_left[a].localPosition.x + 6);
			point_left[a].localPosition = left_pos;
			
			Vector3 right_pos = point_right[a].localPosition;
			right_pos.x = _width + (point_right[a].localPosition.x - 6);
			point_right[a].localPosition = right_pos;
		}
		
		// сменить длину участка
		for(int a = 0; a < road.socket[0].road_point.Count; a++)
		{
			Vector3 vpos = road.socket[0].road_point[a].localPosition;
			// The far joint points get z = scale, so the segment runs from local z 0 to scale.
			vpos.z = _scale;
			road.socket[0].road_point[a].localPosition = vpos;
		}
		
		// вторая сторона стыка
		if(road.socket[0].socket)
		{
			Vector3 vpos = road.socket[0].socket.localPosition;
			vpos.z = _scale;
			road.socket[0].socket.localPosition = vpos;
		}
		
		// загиб дороги, по центру
		if(road.point_centr[0])
		{
			Vector3 vpos = road.point_centr[0].localPosition;
			// An odd scale such as 15 puts the bend point at z = 7.5.
			vpos.z = _scale / 2f;
			road.point_centr[0].localPosition = vpos;
		}
	
	}
	
	
	// размещение точек для людей на дороге
	public virtual void  GetManPointWidth ( int _width){
		
		sc_rb_roadline road = (sc_rb_roadline) GetComponent(typeof(sc_rb_roadline));
		
		// Needs at least two man points: index 0 goes to the left edge and index 1 to the right.
		Vector3 vpos = road.point_man[0].localPosition;
		vpos.x = -_width;
		road.point_man[0].localPosition = vpos;
		
		vpos = road.point_man[1].localPosition;
		vpos.x = _width;
		road.point_man[1].localPosition = vpos;
	
	}
	
	// создание направления движения для ботов на дороге
	public virtual void  CreateMotion ( int _point_center,   int[] _point,   RoadBuilder _rb_script){
		int motion_count = _point.Length;
		
		sc_rb_roadline road = (sc_rb_roadline) GetComponent(typeof(sc_rb_roadline));
		
		// point[a+1] holds the lane count of motions 0 to a and point[0] stays 0, so the inner
		// loop reads the count of all the motions before this one.
		int[] point = new int[motion_count + 1];
		
		int point_sum  =  0;
		// создаём список конечных точек 
		// и вычисляем сумму всех точек для определения шага сетки на дороге
		for(int a = 0; a < motion_count; a++)
		{
			point[a + 1] = point[a] + _point[a];
			
			// Logs the total count, which is only set on the last pass, so earlier passes print 0.
			Debug.Log("sp" +  point[motion_count]);
			
			for(int b = 0; b < _point[a]; b++)
			{
				point_sum = point_sum + 1;
			}
		}
		
		// шаг сетки при создании направления движения
		float motion_scale =  road.width*2/point_sum;
		
		
		// Создаём направления движения
		
		ClassRoadLine road_line_temp = new ClassRoadLine() ;
		
		// основное направление для машинок
		road.road_line.Add(road_line_temp);
		
		for(int motion_a = 0; motion_a < motion_count; motion_a++)
		{
			ClassRoadMotion motion_temp = new ClassRoadMotion();
			road.road_line[0].motion.Add(motion_temp);
			
				for(int point_a = 0; point_a < _point[motion_a]; point_a++)
				{
					GameObject point_obj = new GameObject();
					point_obj.name = "mp_" + motion_a + "_" + point_a;
					point_obj.AddComponent(typeof(sc_rb_point));
					
					// присоединяем точку к Родителю
					point_obj.transform.parent = transform;
					point_obj.transform.eulerAngles = transform.eulerAngles;
					// устанавливаем точку в центр дороги
					point_obj.transform.localPosition = road.point_centr[_point_center].localPosition;
					// смещаем её так, что бы она находилась на своём делении
					
					
					float d = ( -road.width + (motion_scale/2) + (point[motion_a] * motion_scale) + (point_a * motion_scale) );
					Vector3 vpos = point_obj.transform.localPosition;
					vpos.x = d;
					point_obj.transform.localPosition = vpos;
					
					// Присоединяем точку к спискам
					motion_temp.point.Add(point_obj.transform);
					// Every created point is also registered in the builder's patch list, so the
					// builder sees all lane points.
					_rb_script.patch.Add(point_obj.transform);
				}
		}
	
	}
	
		
	// движение по кругу 
	public virtual Vector3 RotPos ( Vector3 _pos,   float _rot,   float _width){
		// The angle is negated because x/z maps clockwise yaw onto the cos/sin plane; for rot 90
		// and width 2 the result lies 2 units along -z.
		return new Vector3((float)(_pos.x + (_width * System.Math.Cos(-_rot*System.Math.PI/180))),  _pos.y,  (float)(_pos.z + _width * System.Math.Sin(-_rot*System.Math.PI/180)) );
	}
	
	public virtual void  FindRoadBuilder (){
		if(GameObject.Find("RoadBuilder"))
		road_builder = GameObject.Find("RoadBuilder").transform;
	}

	public virtual void  Main () {
	}
	
}
