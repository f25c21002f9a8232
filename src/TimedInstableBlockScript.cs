using System;
using UnityEngine;

[Serializable]
public class TimedInstableBlockScript : MonoBehaviour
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
	/// Playback resumes from Timer rather than restarting.
	/// </summary>
	public virtual void OnTriggerEnter()
	{
		Timing = true;
		animation["InstableBlock"].time = Timer;
		animation.Play();
	}

	/// <summary>
	/// Samples the clip at Timer and then disables it, so the block holds that pose while
	/// untouched.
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
