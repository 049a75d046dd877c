/*
 * Empty behaviour; its Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class sc_factory_gloabal : MonoBehaviour {
void Start()
{
}

void Update()
{
}
}
