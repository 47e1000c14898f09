using UnityEngine;

public class SoundPlayer : MonoBehaviour {
    public AudioClip[] Clips;

    static SoundPlayer instance;

    void Awake () {
        instance = this;
    }

    // Plays the clip of that name on this object's AudioSource.
    public static void PlaySound (string name) {
        foreach (AudioClip clip in instance.Clips)
        {
            if (clip.name == name)
            {
                instance.audio.clip = clip;
                instance.audio.Play();
            }
        }
    }
}
