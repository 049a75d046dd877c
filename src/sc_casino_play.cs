/*
 * Each frame, moves any nonzero PlayerPrefs casino_money into the player's money, then resets that
 * key to zero.
 */
using UnityEngine;

[System.Serializable]
public class sc_casino_play : MonoBehaviour 
{
public sc_player script_player;

void Start ()
{
script_player = GameObject.Find("Game").GetComponent<sc_player>();
}

void Update ()
{
if(PlayerPrefs.GetInt("casino_money")!=0)
{
script_player.MoneyAdd(PlayerPrefs.GetInt("casino_money"));
PlayerPrefs.SetInt("casino_money",0);
}
}
}
