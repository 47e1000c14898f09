/*
 * When the object named like Sportsmen enters this trigger, this awards a time bonus, shows it as
 * floating score text and starts the player's "finish" animation. Update then counts elapsed time.
 * Once that passes the clip length, it calls the interface's Win, sets timeScale to 0 and mutes
 * the main camera's audio.
 */
using UnityEngine;

public class Finish : MonoBehaviour {
    public AudioClip audioFinish;

    public Transform Sportsmen;
    public Transform PlayerModel;
    public GameObject ScoresPrefab;

    private bool AnimationStarts;

    private float AnimationLength;
    private float CurAnimationTime;
    private float AnimationSpeed = 1.0f;

    void Start() 
    {
        CurAnimationTime = 0;
        // The length is read once at Start, so PlayerModel must already have a "finish" clip.
        AnimationLength = PlayerModel.animation["finish"].clip.length * AnimationSpeed;
    }

    void Update()
    {
        if (AnimationStarts)
        {
            CurAnimationTime += Time.deltaTime;
            if (CurAnimationTime > AnimationLength)
            {
                UserInterface.Instance.Win();
                // A timeScale of 0 stops physics and makes Time.deltaTime zero, so every timer
                // driven by deltaTime stops advancing.
                Time.timeScale = 0;
                Camera.main.audio.mute = true;
            }
        }
    }

    void OnTriggerEnter(Collider myTrigger)
    {
        if (myTrigger.name == Sportsmen.name)
        {
            float totalTime = ScoresCollector.Instance.LevelTime;
            // The bonus is 200 points per second of LevelTime, truncated; for example, 12.5
            // seconds gives 2500.
            int TimeScores = (int)(totalTime * 200);


            GameObject scoresText = Instantiate(ScoresPrefab, 
                new Vector3(0.5f, 0.5f, 0), Quaternion.identity) as GameObject;
            // The text is moved to height 0.2 instead of the 0.5 used at spawn.
            scoresText.transform.position = new Vector3(0.5f, 0.2f, 0);
            scoresText.GetComponent<ScoresTextScript>().Scores = TimeScores;

            ScoresCollector.Instance.Scores += TimeScores;

            PlayerModel.animation["finish"].speed = AnimationSpeed;
            PlayerModel.animation.Play("finish");
            AnimationStarts = true;
        }
    }
}
