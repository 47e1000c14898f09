/*
 * Orbits this object around RotatePoint's current position about RotateVector at Speed degrees per
 * second.
 */
using UnityEngine;

public class RotateAroundScript : MonoBehaviour {
    public Transform RotatePoint;
    public float Speed = 1f;
    public Vector3 RotateVector = new Vector3(0, 1, 0);

	void Start () {
	
	}
	
	void Update () {
        transform.RotateAround(RotatePoint.position, RotateVector, Speed * Time.deltaTime);
	}
}
