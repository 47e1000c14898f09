/*
 * When a collider tagged "Player" enters, this switches the active camera from cam2 to cam1 and
 * enables the DeltaView, Pricel and FPC components on that object. It then plays "Take_a_Gun" on
 * PlayerModel and deactivates loca.
 */
using UnityEngine;

public class shootloc : MonoBehaviour {

    private float AnimationSpeed = 1.0f;
    public Transform PlayerModel;
    public GameObject cam1;
    public GameObject cam2;
    public GameObject loca;

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            Debug.Log("!!!");
            cam1.SetActive(true);
            cam2.SetActive(false);
            // All three components must be on the entering object itself, or these lines throw.
            col.transform.GetComponent<DeltaView>().enabled = true;
            col.transform.GetComponent<Pricel>().enabled = true;
            col.transform.GetComponent<FPC>().enabled = true;
            PlayerModel.animation["Take_a_Gun"].speed = AnimationSpeed;
            PlayerModel.animation.Play("Take_a_Gun");
            loca.SetActive(false);
        }
    }
}
