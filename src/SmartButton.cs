/*
 * Turns the left mouse button into a per-frame state for ControlRect: Down on the frame a press
 * begins inside it, Stay while held even if the pointer leaves, Up on the release frame, otherwise
 * None. A press already held when the pointer enters never counts.
 */
using UnityEngine;

public class SmartButton : MonoBehaviour {
    public enum ButtonState { None, Down, Stay, Up }

    public Texture2D buttonTexture;
    public Rect ControlRect;
    public ButtonState buttonState;

    private bool wasPressed;

    void Update () {
        bool pressed = Input.GetMouseButton(0);
        // The pointer's y counts up from the bottom, the screen's down from the top.
        Vector2 pointer = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

        if (buttonState == ButtonState.Down || buttonState == ButtonState.Stay)
        {
            buttonState = pressed ? ButtonState.Stay : ButtonState.Up;
        }
        else if (pressed && !wasPressed && ControlRect.Contains(pointer))
        {
            buttonState = ButtonState.Down;
        }
        else
        {
            buttonState = ButtonState.None;
        }
        wasPressed = pressed;
    }

    void OnGUI () {
        GUI.DrawTexture(ControlRect, buttonTexture);
    }
}
