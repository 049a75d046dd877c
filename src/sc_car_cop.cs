using UnityEngine;

/// <summary>
/// Marks a police car.
/// </summary>
[System.Serializable]
public class sc_car_cop : MonoBehaviour {
}
