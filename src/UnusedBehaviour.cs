/*
 * Unity component with a single empty Start method, so it does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class UnusedBehaviour : MonoBehaviour
{
    public virtual void Start()
    {
    }
}
