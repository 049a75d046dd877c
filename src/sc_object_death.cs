using UnityEngine;

/// <summary>
/// A breakable object: destroyed when its health runs out.
/// </summary>
[System.Serializable]
public class sc_object_death : MonoBehaviour {
	public int health = 100;

	public virtual void Damage (int _damage) {
		health -= _damage;
		if (health <= 0)
			Destroy(gameObject);
	}
}
