/*
 * When an object named "Cube" enters this trigger, this plays the jump sound and jump animation on
 * the snowboarder, spawns floating score text and adds Scores to the shared total.
 */
using UnityEngine;

public class AnimLargeTramp : MonoBehaviour {
    public Transform snowborder;
    public AudioClip audioJump;
    public AnimationClip animJump;
    public int Scores;

    public GameObject ScoresPrefab;

    void OnTriggerEnter (Collider myTrigger) {
        if (myTrigger.gameObject.name == "Cube") {
            SoundPlayer.PlaySound(audioJump.name);
            snowborder.animation.Play(animJump.name);
            GameObject scoresText = Instantiate(ScoresPrefab, new Vector3(0.5f, 0.5f, 0), Quaternion.identity) as GameObject;
            // The spawned prefab must carry a ScoresTextScript, or this line throws.
            scoresText.GetComponent<ScoresTextScript>().Scores = Scores;

            ScoresCollector.Instance.Scores += Scores;
        }
    }
}
