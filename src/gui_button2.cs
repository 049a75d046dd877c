using UnityEngine;

// An on-screen button: down_pressed holds while it is touched (the engine's OnMouseDown and
// OnMouseUp messages).
public class gui_button2 : MonoBehaviour
{
    public bool down_pressed;

    void OnMouseDown()
    {
        down_pressed = true;
    }

    void OnMouseUp()
    {
        down_pressed = false;
    }

    public bool IsDownPressed()
    {
        return down_pressed;
    }
}
