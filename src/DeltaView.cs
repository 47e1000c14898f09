using UnityEngine;

public class DeltaView : MonoBehaviour {
    public float Sensitivity = 5f;

    void Update () {
        // The pointer's sideways movement turns around y, its upward movement tilts the view up.
        transform.Rotate(new Vector3(-Input.GetAxis("Mouse Y") * Sensitivity, Input.GetAxis("Mouse X") * Sensitivity, 0));
    }
}
