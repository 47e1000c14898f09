using UnityEngine;

public class ScoresCollector : MonoBehaviour {
    public static ScoresCollector Instance;
    public int Scores;
    // Seconds played in this level; it stops while the game is paused.
    public float LevelTime;

    void Awake () {
        Instance = this;
    }

    void Update () {
        LevelTime += Time.deltaTime;
    }
}
