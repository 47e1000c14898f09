/*
 * When a collider tagged "Player" enters, this activates loc and sets each object in mass to black
 * through its renderer's material.
 */
using UnityEngine;

public class newlape : MonoBehaviour {
    public GameObject loc;
    public GameObject[] mass;

    void OnTriggerEnter(Collider col)
    {

        if (col.tag == "Player")
        {
            loc.SetActive(true);

            for (int i = 0; i < mass.Length; i++)
            {
                
                // Each listed object needs a renderer, or the loop throws partway through.
                mass[i].renderer.material.color = Color.black;
            }
        }
    }
}
