/*
 * Turns a character into a ragdoll on start by switching off its capsule collider, Animator and
 * sc_man driver, and by clearing the Rigidbody's kinematic flag. If the character still has
 * health, ActivateFalse tries to stand it up after five seconds. While it is blocked, it tries
 * again every three seconds. Once it succeeds, it moves the root over the pelvis, levels the root,
 * switches the components back on, and destroys the listed components and then this script.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class sc_ragdoll : MonoBehaviour
{
    /// <summary>
    /// DeleteCom destroys every entry in this list and in rigid_body_com when the character gets
    /// up, and it skips null entries.
    /// </summary>
    public List<Component> components = new List<Component>();
    public List<Component> rigid_body_com = new List<Component>();

    public Transform BipPelvis;

    public virtual void Start()
    {
        Activate();
        // With zero or negative health no stand-up is scheduled, so the body stays a ragdoll.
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
        // Because && binds tighter than ||, this reads (ray within 2 units straight up from the
        // pelvis hits another root) or (speed above 5). Either one postpones getting up.
        if (Physics.Raycast(BipPelvis.position, new Vector3(0, 1, 0), out hit, 2) && hit.transform.root != transform || GetComponent<Rigidbody>().velocity.magnitude > 5)
        {
            Invoke("ActivateFalse", 3);
            return false;
        }
        else
        {
            {
                // Only x and z are copied from the pelvis and the root keeps its height, so the
                // standing body appears where the ragdoll lies.
                Vector3 pos = transform.position;
                pos.x = BipPelvis.position.x;
                transform.position = pos;
            }
            {
                Vector3 pos = transform.position;
                pos.z = BipPelvis.position.z;
                transform.position = pos;
            }
            {
                // Pitch and roll are zeroed while yaw is kept, so the root stands upright but
                // faces the same way.
                Vector3 angles = transform.eulerAngles;
                angles.x = 0;
                transform.eulerAngles = angles;
            }
            {
                Vector3 angles = transform.eulerAngles;
                angles.z = 0;
                transform.eulerAngles = angles;
            }
            // The components are switched back on, which calls StandUp, before DeleteCom removes
            // this script.
            ActivCom(true);
            DeleteCom();
            return false;
        }
    }

    public virtual void ActivCom(bool _enable)
    {
        if (GetComponent(typeof(CapsuleCollider)))
        {
            ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).enabled = _enable;
        }
        if (GetComponent(typeof(Animator)))
        {
            ((Animator)GetComponent(typeof(Animator))).enabled = _enable;
        }
        if (GetComponent(typeof(sc_man)))
        {
            ((sc_man)GetComponent(typeof(sc_man))).enabled = _enable;
        }
        Rigidbody body = (Rigidbody)(GetComponent(typeof(Rigidbody)));
        // Kinematic is only ever cleared here, whichever way _enable goes.
        if (body.isKinematic)
        {
            body.isKinematic = false;
        }
        // StandUp runs only on enable, so the disabling call from Activate does not trigger it.
        if (_enable) ((sc_man)(transform.GetComponent("sc_man"))).StandUp();
    }

    public virtual void Activate()
    {
        ActivCom(false);
        // BipPelvis is found here and read later by ActivateFalse. If any name in this chain is
        // absent, the next FindChild call on null throws.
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
            if (components[i])
            {
                Destroy(components[i]);
            }
        }
        for (int i = 0; i < rigid_body_com.Count; i++)
        {
            if (rigid_body_com[i])
            {
                Destroy(rigid_body_com[i]);
            }
        }
        // This script is destroyed last, after both lists are cleared.
        Destroy((sc_ragdoll)(GetComponent("sc_ragdoll")));
    }

    public virtual void Main()
    {
    }
}
