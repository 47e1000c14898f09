using UnityEngine;

public static class Interface {
    public static Rect FullScreen {
        get { return new Rect(0, 0, Screen.width, Screen.height); }
    }

    // A default button is an eighth of the screen wide and a sixth of it high.
    public static float defaultButtonSizeX {
        get { return Screen.width / 8f; }
    }

    public static float defaultButtonSizeY {
        get { return Screen.height / 6f; }
    }
}
