/*
 * Keeps a camera from sinking behind obstacles around its target. Each frame it casts three rays
 * from the target: one toward the camera, and one toward each point a world unit to the camera's
 * left and right. When a ray hits within distance + 2, the camera is nudged along its own axis by
 * an amount that grows with how far the hit lies in front of it. When a ray misses, the camera
 * eases back toward the local position recorded at Start.
 */
using UnityEngine;

public class CameraCollisions : MonoBehaviour {
    public Transform target;
    public float distance;
    private float distanceOffset;
    public float Step = 0.2f;
    private float ZoomK = 0.05f;
    private Vector3 StartLocalPosition;

	void Start ()
    {
        
        // Pulls the camera back along its own forward axis by distance × ZoomK (10 gives 0.5)
        // before recording the resting local position that misses ease back to.
        transform.Translate(Vector3.forward * -distance * ZoomK);
        StartLocalPosition = transform.localPosition;
    }
	
	void Update () 
    {

        Vector3 Direction = transform.position - target.position;
        float CurrentDistance = Direction.magnitude;


        RaycastHit hit;
        if (Physics.Raycast(target.position, Direction, out hit, distance + 2))
        {
            // The offset is how far the camera lies beyond the hit plus a 0.3 margin, clamped to
            // [0, distance]; for example, the camera 6 away with a hit at 4 gives 2.3, which moves
            // it forward 2.3 × 0.1 = 0.23 this frame.
            distanceOffset = CurrentDistance - hit.distance + 0.3f;
            distanceOffset = Mathf.Clamp(distanceOffset, 0, distance);
            transform.Translate(Vector3.forward * distanceOffset * ZoomK * 2);
        }
        else
        {
            distanceOffset = 0;
            // Each Lerp covers Step (20% by default) of the remaining gap, so the return is
            // gradual, and a later ray in the same frame can still push the camera again.
            if (transform.localPosition != StartLocalPosition)
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, 
                    StartLocalPosition, Step);
            }
        }

        // This probe aims one world unit left of the camera but still measures against the first
        // ray's CurrentDistance, and a hit moves the camera along its local left axis.
        Direction = transform.position + Vector3.left - target.position;
        if (Physics.Raycast(target.position, Direction, out hit, distance + 2))
        {
            distanceOffset = CurrentDistance - hit.distance + 0.3f;
            distanceOffset = Mathf.Clamp(distanceOffset, 0, distance);
            transform.Translate(Vector3.left * distanceOffset* ZoomK * 2);
        }
        else
        {
            distanceOffset = 0;
            if (transform.localPosition != StartLocalPosition)
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, 
                    StartLocalPosition, Step);
            }
        }
        // This probe mirrors the left one toward the right.
        Direction = transform.position + Vector3.right - target.position;
        if (Physics.Raycast(target.position, Direction, out hit, distance + 2))
        {
            distanceOffset = CurrentDistance - hit.distance + 0.3f;
            distanceOffset = Mathf.Clamp(distanceOffset, 0, distance);
            transform.Translate(Vector3.right * distanceOffset * ZoomK * 2);
        }
        else
        {
            distanceOffset = 0;
            if (transform.localPosition != StartLocalPosition)
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, 
                    StartLocalPosition, Step);
            }
        }
        
	}
}
