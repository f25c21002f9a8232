/*
 * Shows a tap-to-start prompt, then on the first tap unpauses time and particles and counts down
 * from time since load to "Go!", fading each number in and the last text out.
 */
using UnityEngine;

public class GameStartCounter : MonoBehaviour {

	private bool bStart = false;
	public float Timer;
	public float alphaFadeValue;
	public bool Tapped = false;

	public Font fontSmall;
	public Material fontSmallmat;
	public Font fontLarge;
	public Material fontLargemat;
	private GameObject ParticleSys;

	void Start () {
		guiText.tabSize = 3;
		guiText.font = fontSmall;
		guiText.material = fontSmallmat;
		
		guiText.text = "tap to start";
		
		ParticleSys = GameObject.Find ("Particle System");
		ParticleSys.transform.particleSystem.Pause();
	}

	void Update () {
		if(Input.GetMouseButtonUp(0) && !bStart){
			Time.timeScale = 1.0f;
			ParticleSys.transform.particleSystem.Play();
			bStart = true;
		}
	}

	void FixedUpdate () {
		if(bStart){
			guiText.font = fontLarge;
			guiText.material = fontLargemat;
			
			Timer = Time.timeSinceLevelLoad;
			if(Timer <= 6)	// clamp to 1
					alphaFadeValue = Timer - Mathf.FloorToInt(Timer);
			// Before five seconds the digit is 5.5 minus the timer, rounded: at 2.3, Round(3.2)
			// gives 3.
			if(Timer >= 5)
				guiText.text = "Go!";	// do the maths!
			else guiText.text = Mathf.Round(5.5f - Timer).ToString();
			
			if(Timer >= 6){
				// Past six seconds alpha drops by one per second from its last value, and counting
				// stops at zero.
				alphaFadeValue -= 1*Time.deltaTime;
				if(alphaFadeValue <= 0){
					alphaFadeValue = 0;
					bStart = false;
				}
			}
			Color temp;
	      	temp = guiText.material.color;
	      	temp.a = alphaFadeValue;
	      	guiText.material.color = temp;
	   }
	}
}
