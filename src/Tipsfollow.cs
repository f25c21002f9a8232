/*
 * Keeps a GUI texture over a world point by converting that point to screen fractions each frame,
 * and hides the texture for the first 6 seconds of a level.
 */
using System;
using UnityEngine;

[Serializable]
public class Tipsfollow : MonoBehaviour
{
    public Transform TipLocation;

    public Vector3 ScreenLocation;

    public float translatedX;

    public float translatedY;

    public virtual void Start()
    {
        guiTexture.enabled = false;
    }

    public virtual void Update()
    {
        if (Time.timeSinceLevelLoad > 6f)
            guiTexture.enabled = true;
        ScreenLocation = Camera.mainCamera.WorldToScreenPoint(TipLocation.position);
        // GUI elements are placed by screen fraction, so pixels are divided by screen size; x 960
        // on a 1920 screen gives 0.5.
        translatedX = ScreenLocation.x/Screen.width;
        translatedY = ScreenLocation.y/Screen.height;
        Vector3 position = transform.position;
        position.x = translatedX;
        position.y = translatedY;
        transform.position = position;
    }
}
