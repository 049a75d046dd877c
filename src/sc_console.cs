/*
 * Shows a smoothed frame-rate label: every half second it averages the per-frame rates gathered so
 * far and colours the text by threshold.
 */
using UnityEngine;

[System.Serializable]
public class sc_console : MonoBehaviour {
public GUIStyle gui_style;
private float updateInterval = 0.5f;
private string output;

void Start()
{
timeleft=updateInterval;
}

private float accum; 
private float timeleft;
private float fps;

void Update()
{
FPS_Update();

if(Input.GetKeyUp("z"))angle=Vector3.Exclude(new Vector3(1,1,0),new Vector3(100,100,0));
}

private int frames; 
public float num=0.30f;

public Vector3 angle;

void OnGUI()
{
GUI.Label(new Rect(10,20,300,20), output, gui_style);
}

void FPS_Update() {
    timeleft -= Time.deltaTime;
    // Each frame adds timeScale divided by deltaTime, its instantaneous rate; for example 0.02 s
    // at scale 1 adds 50.
    accum += Time.timeScale/Time.deltaTime;
    frames++;

    if( timeleft <= 0 )
    {    
        fps = accum/frames;

        output = "FPS: " + "<color=" + SelectColor() + ">" + fps.ToString("f1")+"</color>";

        timeleft = updateInterval;
        accum = 0.0f;
        frames = 0;
    }
}

string SelectColor()
{
// Below 30 is red, 30 up to under 50 is yellow, 50 or more is lime.
if(fps<30)return "red";
else if((fps>=30)&&(fps<50))return "yellow";
else if(fps>=50)return "lime";
return "wight";
}
}
