/*
 * Destroys its game object once more than LifeTime seconds of scaled time have accumulated.
 */
using UnityEngine;

public class LifetimeDestroyer : MonoBehaviour {
    public float LifeTime;
    private float timer;

	void Start () {
	
	}
	
	void Update () {
	    if(timer > LifeTime)
        {
            Destroy(this.gameObject);
        }
        else
        {
            timer += Time.deltaTime;
        }
	}
}
