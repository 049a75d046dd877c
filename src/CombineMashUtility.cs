/*
 * Declares an empty serializable MonoBehaviour component with no fields or behavior.
 */
using System;
using UnityEngine;

[Serializable]
public class CombineMashUtility : MonoBehaviour 
{
}
