/*
 * Maintains a quadratic Bezier arc from a start point to a target that bulges upward, and can lay
 * SpheresCount preview spheres along it. Start resolves the end points from the optional
 * transforms, builds the curve and may show the preview. Update re-reads the transforms and
 * rebuilds the curve when the target differs from targetLastPosition, which is refreshed only
 * while the preview is on. ShowPreview and HidePreview move the pooled spheres onto the curve or
 * far away.
 */
using UnityEngine;

public class SplineMove : MonoBehaviour {
    public Transform start;
    public Vector3 startPos;
    public Transform target;
    public Vector3 targetPos;
    public int SpheresCount;

    private Vector3 targetLastPosition;
    private Vector3 center;
    public Bezier3 curve;

    private float timer;
    private bool isPreviewEnabled;

    public GameObject spherePrefab;
    public bool displayPreview;
    GameObject[] spheres;

	void Start () {
        // Scenes with build index 5 and above use 40 spheres, whatever the inspector value.
        if (Application.loadedLevel >= 5)
        {
            SpheresCount = 40;
        }

        if (start != null)
        {
            startPos = start.position;
        }
        else if (startPos == Vector3.zero)
        {
            startPos = this.transform.position;
        }

        if (target != null)
        {
            targetPos = target.position;
        }
        

        changeBezier();

        if (!displayPreview)
        {
            isPreviewEnabled = false;
        }
        else
        {
            spheres = new GameObject[SpheresCount];
            for (int i = 0; i < SpheresCount; i++)
            {
                // Spheres wait at -9999 on each axis until they are placed on the curve.
                spheres[i] = (GameObject)Instantiate(spherePrefab, new Vector3(-9999, -9999, -9999), Quaternion.identity);
            }
            ShowPreview();
        }

        if(target != null)
        {
            targetLastPosition = target.position;
        }
        else
        {
            targetLastPosition = targetPos;
        }
	}
	
	void Update () {
        if(target != null)
        {
            targetPos = target.position;
        }
        // A moved start does not trigger a rebuild by itself; it is picked up the next time the
        // target moves.
        if(start != null && start.position != startPos)            {
            startPos = start.position;
        }

        if (targetPos != targetLastPosition)
        {
            changeBezier();
        }

        if(isPreviewEnabled)
        {
            if (targetPos != targetLastPosition)
            {
                for (int i = 0; i < spheres.Length; i++)
                {
                    // Sphere i sits at t = i / count, so the last sphere stops short of the
                    // target; with 40 spheres, its t is 0.975.
                    spheres[i].transform.position = curve.GetPoint(i / (float)spheres.Length);
                }
            }

            if(target != null)
            {
                targetLastPosition = target.position;
            }
            else
            {
                targetLastPosition = targetPos;
            }

        }
        
	}

    void changeBezier()
    {
        // The control point is the midpoint between this object and the target, raised by half
        // their distance; for example, the object at the origin and the target at (10, 0, 0) give
        // (5, 5, 0).
        Vector3 distVector = targetPos - this.transform.position;
        Vector3 middleVector = Vector3.MoveTowards(this.transform.position, targetPos, distVector.magnitude / 2);
        center = middleVector + Vector3.up * distVector.magnitude / 2;
        curve = new Bezier3(startPos, center, targetPos);
    }

    public void ShowPreview()
    {
        // Creates the pool on first use when Start skipped it because displayPreview was off.
        if (spheres == null)
        {
            spheres = new GameObject[SpheresCount];
            for (int i = 0; i < SpheresCount; i++)
            {
                spheres[i] = (GameObject)Instantiate(spherePrefab, new Vector3(-9999, -9999, -9999), Quaternion.identity);
            }
        }
        isPreviewEnabled = true;
        for (int i = 0; i < spheres.Length; i++)
        {
            spheres[i].transform.position = curve.GetPoint(i / (float)spheres.Length);
        }
    }
    public void HidePreview()
    {
        isPreviewEnabled = false;
        // The null check lets hiding run before any pool exists.
        for (int i = 0; spheres != null && i < spheres.Length; i++)
        {
            spheres[i].transform.position = new Vector3(-9999, -9999, -9999);
        }
    }
}
