/*
 * Serializable wrapper holding one integer list, which the constructor creates empty.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class ClassMeshVertices
{
    public List<int> vertices;
    public ClassMeshVertices()
    {
        vertices = new List<int>();
    }
}
