/*
 * Instantiates the listed prefabs one by one under this transform, about one per 0.1 s, then
 * removes this component.
 */
using UnityEngine;

[System.Serializable]
public class sc_create_town : MonoBehaviour {
public Transform[] objects;
public int num=0;
private float timer=0.0f;

void Start()
{
}

void Update()
{
if(objects.Length>0)
{
timer+=Time.deltaTime;
if(timer > 0.1f)
{
timer=0.0f;

// Null entries are skipped but still advance num.
if(objects[num])
{
Transform trans;
trans=Instantiate(objects[num]);
trans.parent=transform;
trans.localPosition=Vector3.zero;
}

num++;
if(num>=objects.Length)Destroy(this);
}
}
}
}
