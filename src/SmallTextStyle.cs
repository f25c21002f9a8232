/*
 * Holds a font and material set in the inspector; Start does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class SmallTextStyle : MonoBehaviour
{
    public Font SmallFont;

    public Material SmallMaterial;

    public virtual void Start()
    {
    }
}
