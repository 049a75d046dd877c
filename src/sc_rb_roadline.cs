using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class sc_rb_roadline : MonoBehaviour 
{

	// точки для 3-мерной модели дороги
	public Transform[] point;
	/// <summary>
	/// The road's geometry points; sc_rb_road_mesh binds vertices to these by index.
	/// </summary>
	public Transform[] point_down;
	
	// центральные точки на дороге
	public Transform[] point_centr;
	
	// точки для людей на дороге
	public Transform[] point_man;
	
	
	// стык дороги
	public List<ClassRoadSocket> socket; 
	
	/// <summary>
	/// Only road_line[0] is filled by CreateMotion and drawn by the gizmos.
	/// </summary>
	public List<ClassRoadLine> road_line; 
	
	
	// ссылка на сетку дороги
	public Transform road_mesh;
	
	public int road_mesh_ob;
	
	public float width;
	
	public int scale;
	
	// направление дороги
	public int road_line_dir;
	
	// тип заливки дороги
	public int material;
	
	// количество направлений
	public int motion_count;
	
	// количество меток соединения со следующей дорогой
		//количество соединений указанной дороги по сторонам
		public int point_count1;
		/// <summary>
		/// Per-side count of joint points that link to the next road.
		/// </summary>
		public int point_count2;
		

	// соединение элементов дороги, по одному слою
	public bool one_mesh;
	
	// расположение точек для людей
	public bool have_point_man;
	
	
	// конструктор(factory method)
	public sc_rb_roadline (){
		socket = new List<ClassRoadSocket>();
		road_line = new List<ClassRoadLine>();
		road_line_dir = 1;
	}
	
	public virtual void  Main () {
	}
}
