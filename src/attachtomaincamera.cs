/*
 * At start, makes this object a child of the object named Main Camera.
 */
using System;
using UnityEngine;

[Serializable]
public class attachtomaincamera : MonoBehaviour
{
    public virtual void Start()
    {
        transform.parent = GameObject.Find("Main Camera").transform;
    }

    public virtual void Main()
    {
    }
}
