/*
 * Serializable record of one road socket: its indices, linked road and socket transforms, and
 * neighbour data, with four lists created empty. sc_rb_cross repositions its road_point and socket
 * transforms.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class ClassRoadSocket
{
    public int index;
    public Transform road;
    public int num;
    public Transform socket;
    public Transform near_road;
    public int near_socket;
    public int road_line;
    public List<Transform> road_point;
    public List<Transform> road_point1;
    public List<Transform> road_point2;
    public List<int> man_point;
    public ClassRoadSocket()
    {
        road_point = new List<Transform>();
        road_point1 = new List<Transform>();
        road_point2 = new List<Transform>();
        man_point = new List<int>();
    }
}
