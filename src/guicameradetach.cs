/*
 * At start, detaches this object to the scene root.
 */
using System;
using UnityEngine;

[Serializable]
public class guicameradetach : MonoBehaviour
{
    public virtual void Start()
    {
        transform.parent = null;
    }

    public virtual void Main()
    {
    }
}
