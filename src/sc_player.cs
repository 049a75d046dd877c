using UnityEngine;

/// <summary>
/// On the object named "Game": the player and the money, kept under PlayerPrefs "money".
/// </summary>
[System.Serializable]
public class sc_player : MonoBehaviour {
	public Transform player;
	public int money;

	public virtual void Start () {
		money = PlayerPrefs.GetInt("money");
	}

	public virtual void MoneyAdd (int _money) {
		money = PlayerPrefs.GetInt("money") + _money;
		PlayerPrefs.SetInt("money", money);
	}
}
