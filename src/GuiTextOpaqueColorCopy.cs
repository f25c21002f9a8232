/*
 * On each physics step, copies the source renderer's material color to this GUIText, then forces
 * alpha to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiTextOpaqueColorCopy : MonoBehaviour
{
    public Transform objColorSource;

    public virtual void FixedUpdate()
    {
        guiText.material.color = objColorSource.renderer.material.color;
        // Color is a struct, so it is read, edited and written back.
        Color color = guiText.material.color;
        color.a = 1f;
        guiText.material.color = color;
    }
}
