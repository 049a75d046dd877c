/// <summary>
/// Reloads a level once, three seconds after the player enters, on foot or driving.
/// </summary>
[System.Serializable]
public class RestartTriggerScriptJS : UnityEngine.MonoBehaviour
{
	public bool collider_used = false;
	
	public virtual void  OnTriggerEnter (UnityEngine.Collider collider)
	{
		// collider_used stops both branches and later entries from scheduling the reload again.
		if (collider != null && collider_used == false) {
		UnityEngine.Transform obj_name = collider.transform;
			// Checks the root so any child collider of a vehicle counts; the driver must carry
			// sc_man with player set.
			if (obj_name.root.GetComponent(typeof(sc_vehicle)) != null && (obj_name.root.GetComponent(typeof(sc_vehicle)) as sc_vehicle).driver != null && ((((obj_name.root.GetComponent(typeof(sc_vehicle)) as sc_vehicle).driver).GetComponent(typeof(sc_man)) as sc_man).player)) {
				Invoke ("RestartLevel", (float)3);
				collider_used = true;
			}
			// A player on foot is matched by the collider's own transform, not the root.
			else if (obj_name.GetComponent(typeof(sc_man)) != null && (obj_name.GetComponent(typeof(sc_man)) as sc_man).player) {
				Invoke ("RestartLevel", (float)3);
				collider_used = true;
			}
		}
	}
	
	public virtual void  RestartLevel ()
	{
		// Loads a scene named Loading, which has to be in the build settings.
		UnityEngine.Application.LoadLevel ("Loading");
	}
	
	public virtual void  Main ()
	{
	}
}
