/*
 * On each physics step, sets this GUITexture's color from the source renderer's material color.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiTextureColorSync : MonoBehaviour
{
    public Transform objColorSource;

    public virtual void FixedUpdate()
    {
        // Channels rotate (red from green, green from blue, blue from red) and map 0..1 onto
        // 0.5..0.75; alpha stays 0.25.
        guiTexture.color = new Vector4(0.5f + objColorSource.renderer.material.color.g / 4f, 0.5f + objColorSource.renderer.material.color.b / 4f, 0.5f + objColorSource.renderer.material.color.r / 4f, 0.25f);
    }
}
