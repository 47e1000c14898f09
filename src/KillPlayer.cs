/*
 * On a collision with the collider named like Sportsmen, this tells the interface the player lost
 * and mutes the main camera's audio.
 */
using UnityEngine;

public class KillPlayer : MonoBehaviour {
    public Transform Sportsmen;

    void OnCollisionEnter(Collision col)
    {
        if (col.collider.name == Sportsmen.name)
        {
            UserInterface.Instance.Loose();
            Camera.main.audio.mute = true;
        }
    }
}
