/*
 * On each physics step, copies the source object's renderer material color onto this object's
 * GUIText material.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiTextColorCopy : MonoBehaviour
{
    public Transform objColorSource;

    public virtual void FixedUpdate()
    {
        guiText.material.color = objColorSource.renderer.material.color;
    }

    public virtual void Start()
    {
    }
}
