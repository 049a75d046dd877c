/*
 * Defines an empty MonoBehaviour component that adds no fields, methods or behavior.
 */
using System;
using UnityEngine;

[Serializable]
public class ManPhysicEditor : MonoBehaviour 
{
}
