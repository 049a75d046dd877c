/// <summary>
/// Trigger that loads the scene named Loading three seconds after the player enters it, either on
/// foot or as a vehicle's driver.
/// </summary>
[System.Serializable]
public class RestartTriggerScriptJS : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Set once a restart is scheduled, so later entries do not queue another.
	/// </summary>
	public bool collider_used = false;
	
	public virtual void  OnTriggerEnter (UnityEngine.Collider collider)
	{
		if (collider != null && collider_used == false) {
		UnityEngine.Transform entered = collider.transform;
			// The vehicle case looks at the collider's root, so any child collider of the car
			// counts, and needs the driver's sc_man to have player set.
			if (entered.root.GetComponent(typeof(sc_vehicle)) != null && (entered.root.GetComponent(typeof(sc_vehicle)) as sc_vehicle).driver != null && ((((entered.root.GetComponent(typeof(sc_vehicle)) as sc_vehicle).driver).GetComponent(typeof(sc_man)) as sc_man).player)) {
				// Invoke finds the method by name, so renaming RestartLevel breaks this delay
				// without a compile error.
				Invoke ("RestartLevel", 3f);
				collider_used = true;
			}
			else if (entered.GetComponent(typeof(sc_man)) != null && (entered.GetComponent(typeof(sc_man)) as sc_man).player) {
				Invoke ("RestartLevel", 3f);
				collider_used = true;
			}
		}
	}
	
	public virtual void  RestartLevel ()
	{
		UnityEngine.Application.LoadLevel ("Loading");
	}
	
	public virtual void  Main ()
	{
	}
}
