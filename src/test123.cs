/*
 * Turns off shadow casting and receiving on every active mesh renderer in this object and its
 * children, in the editor as well as at runtime.
 */
using UnityEngine;

[ExecuteInEditMode]
public class test123 : MonoBehaviour
{
private GameObject CurGameObject;

void Start()
{
    MeshRenderer[] renderers = transform.GetComponentsInChildren<MeshRenderer>();
    foreach (MeshRenderer mr in renderers)
    {
        mr.receiveShadows = false;
        mr.castShadows = false;
    }
}
}
