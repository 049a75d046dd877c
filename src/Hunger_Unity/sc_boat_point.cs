/*
 * Registers a boat waypoint in the shared point_car list, which sits on the sc_patches component
 * of the object named Game, and then links the waypoint to its neighbours. AddPoint runs at 0.005
 * s and FindPoint at 0.01 s after Start. For points started together, this means each one is
 * indexed before a neighbour reads its index.
 */
using UnityEngine;

namespace Hunger_Unity
{
	[System.Serializable]
	public class sc_boat_point : MonoBehaviour
	{
		public Transform[] near_point;
		public ClassPointCar point;
		private sc_patches script_path;
    
		public virtual void Start()
		{
			script_path = GameObject.Find("Game").GetComponent(typeof(sc_patches)) as sc_patches;
			Invoke("AddPoint",0.005f);
			Invoke("FindPoint",0.01f);
		}
		
		public virtual void OnDrawGizmos()
		{
			Gizmos.color = Color.green;
			Gizmos.DrawWireSphere(transform.position, 10.0f);
		}
		
		public virtual void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.green;
			if(null != near_point && 0 < near_point.Length)
			{
				for (int i = 0; i < near_point.Length; i++)
				{
					if (near_point[i])
					{
						Gizmos.DrawLine(near_point[i].position,transform.position);
					}
				}
			}
		}
		
		public virtual void AddPoint()
		{
			point._position = transform.position;
			point._rotation = transform.eulerAngles;
			point.boat = true;
			// The index is the list position the point is about to take: with three points already
			// listed it becomes 3.
			point.index = script_path.point_car.Count;
			script_path.point_car.Add(point);
		}
		
		public virtual void FindPoint()
		{
			foreach(Transform _point in near_point)
				if (_point)
					script_path.point_car[point.index].near_point.Add(((sc_boat_point)_point.GetComponent(typeof(sc_boat_point))).point.index);
		}
		
		public virtual void Main()
		{

		}
	}
	
}
