/*
 * Plain serializable data: active flag, bullet size and distance, point position, centre
 * transform.
 */
using UnityEngine;

[System.Serializable]
public class ClassOtherWeapon {
     public bool active;
     public int bullet_width;
     public int bullet_height;
     public float bullet_dis;
     public Vector2 point_pos;
     public Transform centr_point;
}
