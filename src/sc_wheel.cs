/*
 * Serializable wheel data: per-wheel transforms, collider, radius and front/motor flags, plus
 * friction presets and a flag set.
 */
using UnityEngine;

[System.Serializable]
public class ClassWheel {
     public Transform _transform;
     public Transform transform_child;
     public WheelCollider collider;
     public float radius;
     public bool front;
     public bool motor;
     public Vector3 _rotation;
     public float wheel_pos_start;
}

[System.Serializable]
public class ClassWheelFriction {
/// <summary>
/// Extremum and asymptote values; front and back wheels get separate sideways values.
/// </summary>
public float forward_friction_extrem=10000; 
public float forward_friction_asymp=5000;   
public float front_sideways_friction_extrem=500;
public float front_sideways_friction_asymp=250;
public float back_sideways_friction_extrem=1000;
public float back_sideways_friction_asymp=150;
}

[System.Serializable]
public class ClassWheelInfo {
     public bool front;
     public bool motor;
     public bool _static;
}
