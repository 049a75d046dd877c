using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class sc_ragdoll : MonoBehaviour
{
    public List<Component> components = new List<Component>();
    public List<Component> rigid_body_com = new List<Component>();

    public Transform BipPelvis;

    public virtual void Start()
    {
        Activate();
        // Recovery is scheduled only while health is above zero; otherwise the body stays limp.
        if (((sc_man)(GetComponent("sc_man"))).health > 0)
        {
            Invoke("ActivateFalse", 5);
        }
    }

    public virtual void Update()
    {

    }

    public virtual bool ActivateFalse()
    {

        RaycastHit hit = new RaycastHit();
        // && binds tighter than ||: wait if something outside this hierarchy lies within 2 units
        // above the pelvis, or the body moves faster than 5. Checks again every 3 seconds.
        if (Physics.Raycast(BipPelvis.position, new Vector3(0, 1, 0), out hit, 2) && hit.transform.root != transform || GetComponent<Rigidbody>().velocity.magnitude > 5)
        {
            Invoke("ActivateFalse", 3);
            return false;
        }
        else
        {
            {
                // Only x and z follow the pelvis; the root keeps its own height.
                Vector3 _1 = transform.position;
                _1.x = BipPelvis.position.x;
                transform.position = _1;
            }
            {
                Vector3 _2 = transform.position;
                _2.z = BipPelvis.position.z;
                transform.position = _2;
            }
            {
                // Pitch and roll are cleared and yaw kept, so the character stands upright facing
                // its current heading.
                Vector3 _3 = transform.eulerAngles;
                _3.x = 0;
                transform.eulerAngles = _3;
            }
            {
                Vector3 _4 = transform.eulerAngles;
                _4.z = 0;
                transform.eulerAngles = _4;
            }
            // Control comes back before DeleteCom, which also destroys this component.
            ActivCom(true);
            DeleteCom();
            return false;
        }
    }

    public virtual void ActivCom(bool _index)
    {
        if ((bool)GetComponent(typeof(CapsuleCollider)))
        {
            ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = _index;
        }
        if ((bool)GetComponent(typeof(Animator)))
        {
            ((Animator)GetComponent(typeof(Animator))).enabled = _index;
        }
        if ((bool)GetComponent(typeof(sc_man)))
        {
            ((sc_man)GetComponent(typeof(sc_man))).enabled = _index;
        }
        Rigidbody body = (Rigidbody)(GetComponent(typeof(Rigidbody)));
        // Kinematic is only ever cleared here, whichever way _index goes.
        if (body.isKinematic)
        {
            body.isKinematic = false;
        }
        if (_index) ((sc_man)(transform.GetComponent("sc_man"))).StandUp();
    }

    public virtual void Activate()
    {
        ActivCom(false);
        // Expects a child named Pelvis; ActivateFalse reads its position.
        BipPelvis = transform.FindChild("Pelvis");
        Transform L_Thigh = BipPelvis.FindChild("L_Thigh");
        Transform L_Leg = L_Thigh.FindChild("L_Leg");
        Transform R_Thigh = BipPelvis.FindChild("R_Thigh");
        Transform R_Leg = R_Thigh.FindChild("R_Leg");
        Transform Spine_0 = BipPelvis.FindChild("Spine_0");
        Transform Spine_1 = Spine_0.FindChild("Spine_1");
        Transform Spine_2 = Spine_1.FindChild("Spine_2");
        Transform Neck_1 = Spine_2.FindChild("Neck_1");
        Transform Head = Neck_1.FindChild("Head");
        Transform L_Clavicle = Spine_2.FindChild("L_Clavicle");
        Transform L_Shoulder = L_Clavicle.FindChild("L_Shoulder");
        Transform L_Forearm = L_Shoulder.FindChild("L_Forearm");
        Transform R_Clavicle = Spine_2.FindChild("R_Clavicle");
        Transform R_Shoulder = R_Clavicle.FindChild("R_Shoulder");
        Transform R_Forearm = R_Shoulder.FindChild("R_Forearm");
    }

    public virtual void DeleteCom()
    {
        for (int i = 0; i < components.Count; i++)
        {
            // Skips empty or already destroyed entries.
            if ((bool)components[i])
            {
                Destroy(components[i]);
            }
        }
        for (int i = 0; i < rigid_body_com.Count; i++)
        {
            if ((bool)rigid_body_com[i])
            {
                Destroy(rigid_body_com[i]);
            }
        }
        Destroy((sc_ragdoll)(GetComponent("sc_ragdoll")));
    }

    public virtual void Main()
    {
    }
}
