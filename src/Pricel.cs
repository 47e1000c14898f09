using UnityEngine;

public class Pricel : MonoBehaviour {
    public Texture2D PricelTexture;
    public float Size = 32f;

    void OnGUI () {
        // The sight sits at the centre of the screen.
        GUI.DrawTexture(new Rect((Screen.width - Size) / 2, (Screen.height - Size) / 2, Size, Size), PricelTexture);
    }
}
