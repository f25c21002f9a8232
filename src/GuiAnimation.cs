/*
 * Plays GUIStart one second after the first tap, and GUIEnd once when the goal's StartCounter or
 * the cube's dead flag becomes true.
 */
using UnityEngine;

public class GuiAnimation : MonoBehaviour {

	public float Timer;
	public Transform Goal;
	public Transform Cube;
	public bool end = false;
	public bool Tapped = false;	

	 void Start () {

	}

	void Update () {
		if(Input.GetMouseButtonUp(0))	Tapped = true;
		
		if(!(Timer >= 1) && !(Timer < 0) && Tapped)	Timer += Time.deltaTime ;
		if(Timer >= 1){
			animation.Play("GUIStart");
			// Setting -1 keeps the timer from advancing again, so GUIStart plays only once.
			Timer = -1;
		}
		
		if((Goal.GetComponent ("GoalLightScript") as GoalLightScript).StartCounter && !end) {
			animation.Play("GUIEnd");
			end = true;
		}
		
		if((Cube.GetComponent ("balldeath") as balldeath).dead && !end) {
			animation.Play("GUIEnd");	
			end = true;
		}
	}
}
