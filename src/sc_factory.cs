/*
 * A buyable factory: while the player's character is on foot in its trigger, it shows the price
 * and buys on the button press if money allows. Purchase state and stored earnings persist in
 * PlayerPrefs keyed by index. After activation, AddMoney adds earnings, reshows this object and
 * reschedules itself; entering the trigger then pays out and hides it again.
 */
using UnityEngine;

[System.Serializable]
public class sc_factory : MonoBehaviour {

public int index;
public int price=10000;
public int money_add=500;
public int money=1000;

public sc_player player_sc;
public Transform input_factory;

public Transform rotate_object;
public Transform object_0;
public Transform object_1;
public Transform icon_0;
public Transform icon_1;

public InputManager script_input;
public ClassLanguage[] text;

private bool activate=false;
private bool help=false;
private float help_timer=0.0f;

void Start()
{
// A saved value of 1 marks a bought factory: show the bought model and icon, hide this trigger
// object and start earning.
if(PlayerPrefs.GetInt("factory"+index)==1)
{
object_0.gameObject.SetActive(false);
icon_0.gameObject.SetActive(false);
gameObject.SetActive(false);
Activate();
}
else
{
object_1.gameObject.SetActive(false);
icon_1.gameObject.SetActive(false);
}
}

void Update()
{
if(rotate_object)
{
Vector3 rot=rotate_object.eulerAngles;
rot.y+=50*Time.deltaTime;
rotate_object.eulerAngles=rot;
}

if(help)
{
script_input.label_4.text=text[script_input.language_num].language[1];
help_timer+=Time.deltaTime;
if(help_timer>1)
{
script_input.label_4.gameObject.SetActive(false);
help=false;
help_timer=0.0f;
}
}
}

void OnTriggerStay(Collider _collision) 
{
// Only the player's character counts, and not while its doing state is sit_vehicle.
if(_collision != null && _collision.GetComponent<sc_man>() != null && _collision.GetComponent<sc_man>().player && _collision.GetComponent<sc_man>().doing!="sit_vehicle")
{
if(!activate)
{
if(!input_factory.gameObject.active)
{
input_factory.gameObject.SetActive(true);
}

script_input.label_0.text=text[script_input.language_num].language[0];
script_input.label_1.text=price+" $";

// Needs the button press and money at least equal to price; 10000 against price 10000 succeeds.
if(script_input.factoryBuyButton.IsDownPressed() && player_sc.money>=price)
{
PlayerPrefs.SetInt("factory"+index,1);

input_factory.gameObject.SetActive(false);
gameObject.SetActive(false);
object_0.gameObject.SetActive(false);
icon_0.gameObject.SetActive(false);
object_1.gameObject.SetActive(true);
icon_1.gameObject.SetActive(true);

script_input.label_4.gameObject.SetActive(true);
script_input.label_4.text=text[script_input.language_num].language[1];

player_sc.MoneyAdd(-price);
help=true;
// Update stops while the factory hides itself, so the message is hidden by an Invoke.
Invoke("HideHelp",1);
Activate();
}
}
else
{
// Pays out the whole stored amount, hides the object until the next AddMoney, and zeroes the saved
// balance.
player_sc.MoneyAdd(money);
gameObject.SetActive(false);
money=0;
PlayerPrefs.SetInt("factory_money"+index,money);
}
}
}

void OnTriggerExit(Collider _collision)
{
if(_collision != null && _collision.GetComponent<sc_man>() != null && _collision.GetComponent<sc_man>().player && _collision.GetComponent<sc_man>().doing!="sit_vehicle")
{
if(!activate && input_factory.gameObject.active)input_factory.gameObject.SetActive(false);
}
}

void HideHelp()
{
script_input.label_4.gameObject.SetActive(false);
help=false;
}

void AddMoney()
{
// Integer Random.Range excludes its upper bound, so with money_add 500 each call adds 400 to 599.
money+=money_add+Random.Range(-money_add/5,money_add/5);
PlayerPrefs.SetInt("factory_money"+index,money);
gameObject.SetActive(true);
// Rescheduling itself makes earnings accrue every 120 s after the first call.
Invoke("AddMoney",120);
}

void Activate()
{
activate=true;
money=PlayerPrefs.GetInt("factory_money"+index);
Invoke("AddMoney",3);
}
}
