/*
 * On each physics step, tints this GUIText toward white using the source renderer's color.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiTextColorTint : MonoBehaviour
{
    public Transform objColorSource;

    public virtual void FixedUpdate()
    {
        // Channels rotate (red from green, green from blue, blue from red), and each maps 0..1
        // onto 0.75..1, so 0.4 gives 0.85.
        guiText.material.color = new Vector4(0.75f + objColorSource.renderer.material.color.g / 4f, 0.75f + objColorSource.renderer.material.color.b / 4f, 0.75f + objColorSource.renderer.material.color.r / 4f, 0.75f + objColorSource.renderer.material.color.a / 4f);
    }
}
