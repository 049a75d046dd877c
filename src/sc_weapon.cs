using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The man's weapons: which he has, which is in hand, and the clips of each, saved in PlayerPrefs
/// "weapon_clips" + number.
/// </summary>
[System.Serializable]
public class sc_weapon : MonoBehaviour {
	public List<int> weapon = new List<int>();
	public int weapon_select;

	public virtual void WeaponGive (int _num, bool _select, int _bullets, int _clips) {
		if (!weapon.Contains(_num))
			weapon.Add(_num);
	}

	public virtual void WeaponSelectType (int _num) {
		weapon_select = _num;
	}

	public virtual void WeaponSaveIncClips (int _num) {
		PlayerPrefs.SetInt("weapon_clips" + _num, PlayerPrefs.GetInt("weapon_clips" + _num) + 1);
	}
}
