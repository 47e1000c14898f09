/*
 * Scrolls this renderer's main texture offset by offestValue on every fixed step, so the scroll
 * speed follows the physics rate.
 */
using UnityEngine;

public class WaterSimpleScript : MonoBehaviour {
    Renderer rend;
    public Vector2 offestValue;

	void Start () {
        rend = renderer;
	}

    void FixedUpdate()
    {
        rend.material.mainTextureOffset += offestValue;
    }
}
