using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the object named "Game": the path points of cars and boats; a point's index is its place here.
/// </summary>
[System.Serializable]
public class sc_patches : MonoBehaviour {
	public List<ClassPointCar> point_car = new List<ClassPointCar>();
}

[System.Serializable]
public class ClassPointCar {
	public Vector3 _position;
	public Vector3 _rotation;
	public bool boat;
	public bool stop;
	public int index;
	public List<int> near_point = new List<int>();
}

[System.Serializable]
public class ClassPointMan {
}

[System.Serializable]
public class ClassWeapon {
}
