/*
 * Spins this object about RotateVector at Speed degrees per second, pivoting either on its own
 * position or on its renderer's bounds centre.
 */
using UnityEngine;

public class RotatorScript : MonoBehaviour {
    public float Speed = 1f;
    public Vector3 RotateVector = new Vector3(0, 1, 0);
    public bool BoundsCenterMode;

	void Start () {
	
	}
	
	void Update () {
	    if(BoundsCenterMode)
        {
            // The world bounds centre can differ from the transform origin.
            transform.RotateAround(renderer.bounds.center, RotateVector, Speed * Time.deltaTime);
        }
        else 
        {
            transform.RotateAround(transform.position, RotateVector, Speed * Time.deltaTime);
        }
	}
}
