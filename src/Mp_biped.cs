/*
 * Holds twelve public Transform references, named after body parts, and defines no behavior of its
 * own.
 */
using System;
using UnityEngine;

[Serializable]
public class mp_biped : MonoBehaviour 
{
	/// <summary>
	/// Unity serializes public fields, so each reference stays null until assigned.
	/// </summary>
	public Transform bip ;
	public Transform bip_spine ;
	public Transform bip_neck ;
	public Transform bip_head ;
	public Transform bip_l_upperArm ;
	public Transform bip_l_forearm ;
	public Transform bip_r_upperArm ;
	public Transform bip_r_forearm ;
	public Transform bip_l_thigh ;
	public Transform bip_l_calf ;
	public Transform bip_r_thigh ;
	public Transform bip_r_calf ;
}
