/*
 * Draws a gizmo for one point only while a GameObject named RoadBuilder exists and its RoadBuilder
 * component has draw set. It draws a wire sphere of radius distance and a line to each linked
 * point that is not null. The sphere is yellow when door is set, black when create is unset, and
 * green otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class sc_rb_man_point : MonoBehaviour
{
    public int index;
    public List<Transform> point;
    public float distance;
    public bool create;
    public bool door;
    private Transform road_builder;
    public sc_rb_man_point()
    {
        point = new List<Transform>();
        distance = 1;
    }
    public virtual void OnDrawGizmos()
    {
        // The lookup is cached, so GameObject.Find repeats only until it succeeds.
        if (!road_builder) FindRoadBuilder();
        if (road_builder && ((RoadBuilder)road_builder.GetComponent(typeof(RoadBuilder))) && ((RoadBuilder)road_builder.GetComponent(typeof(RoadBuilder))).draw)
        {
            Gizmos.color = Color.green;
            if (door)
                Gizmos.color = Color.yellow;
            else if (!create)
                Gizmos.color = Color.black;
            Gizmos.DrawWireSphere(this.transform.position, distance);
            for (int i = 0; i < point.Count; i++) if (point[i]) Gizmos.DrawLine(this.transform.position, point[i].position);
        }
    }
    public virtual void FindRoadBuilder()
    {
        if (GameObject.Find("RoadBuilder")) road_builder = GameObject.Find("RoadBuilder").transform;
    }
    public virtual void Main()
    {
    }
}
