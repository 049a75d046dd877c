/*
 * Serializable holder pairing a list of materials with two single material references.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class ClassMaterial
{
    public List<Material> material1;
    public Material material2;
    public Material material_cross;
    public ClassMaterial()
    {
        material1 = new List<Material>();
    }
}
