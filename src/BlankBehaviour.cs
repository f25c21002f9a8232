/*
 * Unity component whose only method, Start, is empty and does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class BlankBehaviour : MonoBehaviour
{
    public virtual void Start()
    {
    }
}
