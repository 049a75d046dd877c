/*
 * Component holding prefab, line and material arrays for road building; sc_rb_cross.CreateZnak
 * instantiates entries of znak_gd and znak_yd by index.
 */
using UnityEngine;
[System.Serializable]
public class RoadBuilderObject : MonoBehaviour
{
    public Transform[] road_line;
    public Transform[] cross_line;
    public Transform[] cross_line_T;
    public Transform[] road_mesh;
    public Transform[] traffic_light;
    public Transform[] znak_gd;
    public Transform[] znak_yd;
    public ClassMaterial[] material;
    public Transform road;
    public RoadBuilderObject()
    {
    }
    public virtual void Main()
    {
    }
}
