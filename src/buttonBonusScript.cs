/*
 * Draws a one-time bonus button scaled from a 480x320 layout; pressing it sets the PlayerPrefs key
 * named gameName, opens gameURL and adds 500 to the saved "money" value, after which the button no
 * longer appears.
 */
using UnityEngine;

public class buttonBonusScript : MonoBehaviour
{
	public GUIStyle gameButton;
	public Rect buttonPositionDimension;
	public string gameName;
	public string gameURL;
	
	// Use this for initialization
	void Start ()
	{	
		
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
	
	private void AutoResize(float screenWidth, float screenHeight)
    {
        // Set guimatrix to "scale by resolution".
        Vector3 scale = new Vector3(Screen.width / screenWidth, Screen.height / screenHeight, 1);
        // On a 960x640 screen the scale is 2, so buttonPositionDimension coordinates double.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
    }
	
	void OnGUI ()
	{
		AutoResize(480, 320);
		if (!PlayerPrefs.HasKey (gameName))
		{
			if (GUI.Button (buttonPositionDimension, string.Empty, gameButton))
			{
				PlayerPrefs.SetInt(gameName, 1);
				Application.OpenURL(gameURL);
				// Without a saved value, money starts at 500.
				if (PlayerPrefs.HasKey ("money"))
				{
					PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") + 500);
				}
				else
				{
					PlayerPrefs.SetInt("money", 500);
				}
					
			}	
		}
		
	}
}
