using UnityEngine;

public class ScoresTextScript : MonoBehaviour {
    public int Scores;

    void OnGUI () {
        // The position is in viewport units: x 0.5 is the middle, y counts up from the bottom.
        Vector3 pos = transform.position;
        float width = Interface.defaultButtonSizeX, height = Interface.defaultButtonSizeY / 2;
        GUI.Label(new Rect(pos.x * Screen.width - width / 2, (1 - pos.y) * Screen.height - height / 2, width, height), "+" + Scores);
    }
}
