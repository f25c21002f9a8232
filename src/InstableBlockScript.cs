using System;
using UnityEngine;

[Serializable]
public class InstableBlockScript : MonoBehaviour
{
	public float Timer;

	public bool Timing;

	public Transform Explosion;

	/// <summary>
	/// While the ball is on the block, Timer follows the clip's progress in game time.
	/// </summary>
	public virtual void Update()
	{
		if (Timing)
		{
			Timer += Time.deltaTime;
		}
	}

	/// <summary>
	/// Playback continues from Timer, so each touch resumes where the pose was held.
	/// </summary>
	public virtual void OnTriggerEnter()
	{
		Timing = true;
		animation["InstableBlock"].time = Timer;
		animation.Play();
	}

	/// <summary>
	/// The clip is stopped, posed at Timer by a single sample, and disabled so it no longer
	/// advances.
	/// </summary>
	public virtual void OnTriggerExit()
	{
		Timing = false;
		animation.Stop("InstableBlock");
		animation["InstableBlock"].time = Timer;
		animation["InstableBlock"].enabled = true;
		animation.Sample();
		animation["InstableBlock"].enabled = false;
	}
}
