/*
 * Plays the parent's BlockLightOn animation when a collider enters this trigger and BlockLightOff
 * when one leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class triangleblocklightscript : MonoBehaviour
{
    public virtual void OnTriggerEnter(Collider other)
    {
        transform.parent.animation.Play("BlockLightOn");
    }

    public virtual void OnTriggerExit(Collider other)
    {
        transform.parent.animation.Play("BlockLightOff");
    }

    public virtual void Main()
    {
    }
}
