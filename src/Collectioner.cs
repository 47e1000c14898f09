/*
 * Counts collisions with objects tagged ObjectTag, destroying each one and optionally spawning
 * Explosion in its place. Once the count reaches the tagged total found at Start, it switches the
 * shared interface to Win.
 */
using UnityEngine;

public class Collectioner : MonoBehaviour {
    public GameObject Explosion;
    public string ObjectTag;
    public bool ShowInfo;
    public int TotalCount;
    public int CurrentCount;

	void Start () {
        // The total is counted once, so tagged objects created later are ignored; if none exist,
        // the total is 0 and the first Update switches to Win.
        TotalCount = GameObject.FindGameObjectsWithTag(ObjectTag).Length;
	}
	
	void Update () {
        if (ShowInfo)
        {
            UserInterface.Instance.LeftUpText = CurrentCount + "/" + TotalCount;
        }
        if (CurrentCount >= TotalCount && UserInterface.Instance.Mode != InterfaceMode.Win)
        {
            UserInterface.Instance.Mode = InterfaceMode.Win; 
        }
	}

    void OnCollisionEnter(Collision other)
     {
        if (other.gameObject.tag == ObjectTag)
        {
            if (Explosion != null)
            {
                Instantiate(Explosion, other.transform.position, other.transform.rotation);
            }
            CurrentCount += 1;
            Destroy(other.gameObject);
        }
     }
}
