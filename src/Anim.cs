/*
 * Replays the "menu" animation on this object roughly every five seconds.
 */
using UnityEngine;

public class Anim : MonoBehaviour {
    public float timerAnim=-1;

    void Start () {
        
    }

    void Update()
    {
        // The timer starts at -1, so the animation plays on the first frame.
        if (timerAnim < 0)
        {
            gameObject.animation.Play("menu");
            timerAnim = 5;
        }
        else
        {
            timerAnim -= Time.deltaTime;
        }
    }
}
