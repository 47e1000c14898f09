/*
 * Fades a level in from black by drawing a one-pixel texture stretched over the full screen.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour {
    Texture2D black;

	void Start () {
        black = new Texture2D(1, 1);
        black.SetPixels(new Color[] { Color.black });
        black.Apply();
	}
    void OnGUI()
    {
        if (Time.timeSinceLevelLoad < 3f)
        {
            GUI.DrawTexture(Interface.FullScreen, black);
            // The lerp fraction reaches 1 at two seconds, so the pixel is fully clear before
            // drawing stops at three.
            black.SetPixel(0, 0, Color.Lerp(black.GetPixel(0, 0), Color.clear, Time.timeSinceLevelLoad / 2f));
            black.Apply();
        }
        
    }
}
