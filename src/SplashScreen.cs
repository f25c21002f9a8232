/*
 * Shows a splash image that fades in, then fades out and loads the next scene once 3 seconds pass
 * or the mouse is held.
 */
using System;
using UnityEngine;

[Serializable]
public class SplashScreen : MonoBehaviour
{
    public int Phase;

    public float alphaFadeValue;

    public float Timer;

    public virtual void Start()
    {
        // Sizes the image to a 16:9 box at full screen height, centred by negative half offsets; a
        // height of 1080 gives a width of about 1920.
        Rect inset = guiTexture.pixelInset;
        inset.x = -(Screen.height*1.7777f/2);
        inset.y = -Screen.height/2;
        inset.width = Screen.height*1.7777f;
        inset.height = Screen.height;
        guiTexture.pixelInset = inset;
    }

    public virtual void Update()
    {
        // Phase 0 fades in at half per second; phase 1 fades out at the same rate and loads the
        // next scene 2 seconds after it starts.
        if (Input.GetMouseButton(0))
            Phase = 1;
        if (Time.timeSinceLevelLoad >= 3)
            Phase = 1;
        if (Phase == 0)
            alphaFadeValue = Mathf.Clamp01(alphaFadeValue + 0.5f*Time.deltaTime);
        if (Phase == 1)
        {
            alphaFadeValue = Mathf.Clamp01(alphaFadeValue - 0.5f*Time.deltaTime);
            Timer += 1*Time.deltaTime;
            if (!(Timer < 2f))
                Application.LoadLevel(Application.loadedLevel + 1);
        }
        Color color = guiTexture.color;
        color.a = alphaFadeValue;
        guiTexture.color = color;
    }
}
