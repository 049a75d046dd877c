/*
 * Serializable lane-layout data: a road line holds motions, and each motion has a direction and an
 * ordered list of point transforms. Point and selection records sit alongside. Every list is
 * created empty in its constructor, so editor code can call Add at once.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class ClassRoadLine
{
    public List<ClassRoadMotion> motion;
    public ClassRoadLine()
    {
        motion = new List<ClassRoadMotion>();
    }
}
[System.Serializable]
public class ClassRoadMotion
{
    /// <summary>
    /// sc_rb_cross multiplies its gizmo arrow length by this value and flips the arrow when it is
    /// negative; CreateMotion sets it to 1.
    /// </summary>
    public int direction;
    public List<Transform> point;
    public ClassRoadMotion()
    {
        point = new List<Transform>();
    }
}
[System.Serializable]
public class ClassRoadPoint
{
    public Transform point;
    public List<int> near_point;
    public ClassRoadPoint()
    {
        near_point = new List<int>();
    }
}
[System.Serializable]
public class ClassRoadSelect
{
    public Transform road_ob;
    public List<ClassRoadSocket> socket;
    public List<Transform> road;
    public ClassRoadSelect()
    {
        socket = new List<ClassRoadSocket>();
        road = new List<Transform>();
    }
}
