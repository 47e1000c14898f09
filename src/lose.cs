/*
 * When a collider tagged "Player" enters, this plays the "lose" sound and switches the interface
 * to Loose mode.
 */
using UnityEngine;

public class lose : MonoBehaviour {

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            SoundPlayer.PlaySound("lose");
            UserInterface.Instance.Mode = InterfaceMode.Loose;
        }
    }
}
