/*
 * On start, adds a Rigidbody and a FixedJoint with the configured mass and break limits, then
 * removes this component.
 */
using UnityEngine;

[System.Serializable]
public class sc_destroy_element : MonoBehaviour {
public int mass=30;
public int breakForce=2000;
public int breakTorque=2000;
public bool freeze_rot;

void Start ()
{
Create();
}

void Create()
{
Rigidbody rigid;
rigid=gameObject.AddComponent<Rigidbody>();
FixedJoint joint;
joint=gameObject.AddComponent<FixedJoint>();

rigid.mass=mass;
if(freeze_rot)rigid.freezeRotation=true;
joint.breakForce=breakForce;
joint.breakTorque=breakTorque;

// Removing itself makes this a one-shot setup.
Destroy(this);
}
}
