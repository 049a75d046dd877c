/*
 * On start, spawns objects[objects_type[n]] at each child n's position and rotation.
 */
using UnityEngine;

[System.Serializable]
public class sc_create_objects : MonoBehaviour {
public Transform[] objects;
public int[] objects_type;

void Start()
{
// If the type list length differs from the child count, nothing is spawned.
if(objects_type.Length==transform.childCount)
{
for(int n=0;n<transform.childCount;n++)
{
Transform spawned;
spawned = Instantiate(objects[objects_type[n]],transform.GetChild(n).position,transform.GetChild(n).rotation);
float posy=spawned.position.y+0;
Vector3 pos=spawned.position;
pos.y=posy;
spawned.position=pos;
}
}
}

void Update()
{
}
}
