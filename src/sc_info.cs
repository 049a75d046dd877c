using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the object named "Game": the prefab tables. man lists, for each kind of area, which men, cars
/// and boats (indices into man_ob, car_ob and boat_ob) belong there.
/// </summary>
[System.Serializable]
public class sc_info : MonoBehaviour {
	public Transform[] car_ob;
	public Transform[] boat_ob;
	public Transform[] man_ob;
	public Transform[] car_shop;
	public List<ClassMan> man = new List<ClassMan>();
}
