/*
 * Plays the 'SwitchBlockLightOn 2' clip when a collider enters this trigger and the matching off
 * clip when one leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitchBlockLightScript1 : MonoBehaviour
{
    public virtual void OnTriggerEnter()
    {
        animation.Play("SwitchBlockLightOn 2");
    }

    public virtual void OnTriggerExit()
    {
        animation.Play("SwitchBlockLightOff 2");
    }
}
