/*
 * Component with no fields; its constructor and Main are empty.
 */
using UnityEngine;
[System.Serializable]
public class RoadBuilderEditor : MonoBehaviour
{
    public RoadBuilderEditor()
    {
    }
    public virtual void Main()
    {
    }
}
