/*
 * Component holding linked point transforms; sc_rb_cross draws a gizmo line to each.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class sc_rb_point : MonoBehaviour
{
    public int index;
    public List<Transform> point;
    public sc_rb_point()
    {
        point = new List<Transform>();
    }
    public virtual void Main()
    {
    }
}
