using UnityEngine;

public class FPC : MonoBehaviour {
    public float Speed = 5f;

    void Update () {
        // Walks along the view's own axes, Speed units per second.
        transform.Translate(new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * Speed * Time.deltaTime);
    }
}
