/*
 * Wraps a Transform list so that arrays of lists can be serialized.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class ClassTransform
{
    public List<Transform> _transform;
    public ClassTransform()
    {
        _transform = new List<Transform>();
    }
}
