/*
 * Plays the light-on animation when a collider enters this trigger and light-off when one leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class SlidingBlockLightScript : MonoBehaviour
{
    public virtual void OnTriggerEnter()
    {
        animation.Play("SlidingBlockLightOn");
    }

    public virtual void OnTriggerExit()
    {
        animation.Play("SlidingBlockLightOff");
    }
}
