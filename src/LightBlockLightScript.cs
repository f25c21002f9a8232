/*
 * Toggles a light block each time something enters its trigger, playing the matching clip and
 * adding 1 or -1 to the goal's lit count.
 */
using System;
using UnityEngine;

[Serializable]
public class LightBlockLightScript : MonoBehaviour
{
	public bool LightOn;

	public Transform Goal;

	public virtual void OnTriggerEnter()
	{
		if (!LightOn)
		{
			animation.Play("LightBlockLightOn");
			LightOn = true;
			((GoalLightScript)Goal.GetComponent("GoalLightScript")).LightUp(1);
		}
		else
		{
			animation.Play("LightBlockLightOff");
			LightOn = false;
			((GoalLightScript)Goal.GetComponent("GoalLightScript")).LightUp(-1);
		}
	}
}
