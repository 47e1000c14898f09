/*
 * Keeps the level's end state: Instance is whichever object woke last, Win and Loose only set
 * Mode, and OnGUI draws the top-left text each frame plus, once the mode leaves Game, a line
 * across mid-screen with the winning score or the loss.
 */
using UnityEngine;

public enum InterfaceMode { Game, Win, Loose }

public class UserInterface : MonoBehaviour {
    public static UserInterface Instance;
    public InterfaceMode Mode;
    public string LeftUpText = "";

    void Awake () {
        Instance = this;
    }

    public void Win () {
        Mode = InterfaceMode.Win;
    }

    public void Loose () {
        Mode = InterfaceMode.Loose;
    }

    void OnGUI () {
        GUI.Label(new Rect(10, 10, Interface.defaultButtonSizeX * 2, Interface.defaultButtonSizeY), LeftUpText);

        Rect center = new Rect(0, Screen.height / 2f, Screen.width, Interface.defaultButtonSizeY);
        if (Mode == InterfaceMode.Win)
        {
            GUI.Label(center, "You win! Scores: " + ScoresCollector.Instance.Scores);
        }
        else if (Mode == InterfaceMode.Loose)
        {
            GUI.Label(center, "You lose!");
        }
    }
}
