/*
 * Places a SmartButton in the lower right corner. Each frame it sends the player SpeedUpFunc while
 * the button is held and SpeedDownFunc otherwise.
 */
using UnityEngine;

public class SpeedUpButton : MonoBehaviour {
    public Transform Player;
    public bool isPressed;
    Texture2D ButtonTexture;
    SmartButton button;
    public float ButtonScale = 1f;

    void Start()
    {
        button = GetComponent<SmartButton>();
        ButtonTexture = button.buttonTexture;
        // The rect starts 2.25 default widths from the right edge and 2 default heights from the
        // bottom, and measures 1.5 default sizes on each side.
        Rect buttonRect = new Rect(Interface.FullScreen.width - Interface.defaultButtonSizeX* 2.25f,
            Interface.FullScreen.height - Interface.defaultButtonSizeY * 2f,
            Interface.defaultButtonSizeX + Interface.defaultButtonSizeX * 0.5f,
            Interface.defaultButtonSizeY + Interface.defaultButtonSizeY * 0.5f);
        button.ControlRect = buttonRect;
    }

	void Update () {
	    if(button.buttonState == SmartButton.ButtonState.Stay)
        {
            isPressed = true;
        }
        else { isPressed = false; }
        // The message is sent every frame, so the receiver's speed ramps up or down continuously.
        Player.SendMessage(isPressed ? "SpeedUpFunc" : "SpeedDownFunc");
	}
}
