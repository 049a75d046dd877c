using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class sc_rb_road_mesh : MonoBehaviour 
{
	public Transform[] point; // Точки, привязаные к объекту, в зависимости от которых модификаторируются вершины
	public ClassMeshVertices[] vertices; // модифицируемые вершины сетки

	public Transform road_line;
	
	
	// Запись соответсвия вершин точкам, по которым модификатор будет выставлять их позиции
	public virtual void  RecVertices (){
		Debug.Log("rv");
		// Vertices are matched in the local space of the child named "road"; the method fails if
		// that child or its MeshFilter is absent.
		Transform mesh_transform = transform.FindChild("road");
		Mesh mesh = ((MeshFilter) mesh_transform.GetComponent(typeof(MeshFilter))).sharedMesh; // копируем из родительской сетки
		
		Matrix4x4 matr = mesh_transform.worldToLocalMatrix; // трансформация точек, для сопоставления вершин с координатами привязаных точек
		
		// проебегаем по всем точкам и выявляем вершины, координаты которых находятся ближе всего к ним
		for(int v = 0; v < vertices.Length; v++)
		if(point[v])
		{
			Vector3 point_pos = matr.MultiplyPoint(point[v].position); // координаты точки объекта

			// очищаем список
			vertices[v].vertices.Clear();
			
			// проебегаем по вершинам и выявляем те, которые находятся к ней ближе всего
			for(int a = 0; a < mesh.vertices.Length; a++)
			{
				// Every vertex within 0.5 units of a point is bound to it, and one vertex can end
				// up bound to several points if they are close.
				if((point_pos - mesh.vertices[a]).magnitude <= 0.5F) // допуск
				{
					vertices[v].vertices.Add(a);
				}
			}
		}
		
	}
	
	
	// Модификация сетки, в соответсвии с позициями точек на дороге
	public virtual void  DiformVertices ( Transform _road){
		Transform mesh_transform = transform.FindChild("road");
		Mesh mesh = ((MeshFilter) mesh_transform.GetComponent(typeof(MeshFilter))).sharedMesh; // копируем из родительской сетки
		
		Matrix4x4 matr = mesh_transform.worldToLocalMatrix; // трансформация точек, для сопоставления вершин с координатами привязаных точек

		Vector3[] vertices_mesh = ((MeshFilter) mesh_transform.GetComponent(typeof(MeshFilter))).sharedMesh.vertices;
		Vector3 v_temp = new Vector3();
		
		for(int a = 0; a < vertices.Length; a ++)
		if(((sc_rb_roadline) _road.GetComponent(typeof(sc_rb_roadline))).point[a]) // если точка заведена в массиве
		{
			v_temp = matr.MultiplyPoint(((sc_rb_roadline) _road.GetComponent(typeof(sc_rb_roadline))).point[a].position);

			// Задаём позицию вершинам, привязанным к указанной точке
			for(int b = 0; b < vertices[a].vertices.Count; b ++)
				vertices_mesh[vertices[a].vertices[b]] = v_temp;
		}
		// задаём позиции вершинам
	
		((MeshFilter) mesh_transform.GetComponent(typeof(MeshFilter))).mesh.vertices = vertices_mesh;
		((MeshFilter) mesh_transform.GetComponent(typeof(MeshFilter))).mesh.RecalculateNormals();		
	}	
	
	
	// наложение материала на дорогу
	public virtual void  AplyMaterials ( Material[] _materials){
		Transform mesh_transform = transform.FindChild("road");
		
		MeshRenderer r = (MeshRenderer) mesh_transform.GetComponent(typeof(MeshRenderer));
		
		r.materials = _materials;
	}
	
	public virtual void  Main () {
	}
	
}
