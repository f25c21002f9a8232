/*
 * Labels the GUI text with the level number and, after the first mouse release, fades it out
 * during the window from two to four seconds of time counted since Start.
 */
using UnityEngine;

public class GameLevel : MonoBehaviour {

	public bool Started = false;
	public float Timer;
	public float alphaFadeValue;
	public GameObject GoalBlock;
	public bool HighScore = false;

	void Start () {
		GetComponent<GUIText>().text = "Level " + (Application.loadedLevel-1); 
		GoalBlock = GameObject.Find("GoalBlock");
	}


	void Update () {
		
		if(Input.GetMouseButtonUp(0))	Started = true;
		
	}

	void FixedUpdate ()  {
		
		Timer += 1 * Time.deltaTime;
		if(Started){
			if(Timer < 4 && Timer > 2)
				alphaFadeValue = 1-((Timer-2)*.5f);
			if(Timer >= 4){
				alphaFadeValue = 0;
				Color temp2;
	      		temp2 = guiText.material.color;
	      		temp2.a = 0;
	      		guiText.material.color = temp2;
				Started = false;
			}
			Color temp1;
	      	temp1 = guiText.material.color;
	      	temp1.a = alphaFadeValue;
	      	guiText.material.color = temp1;
		}
	}
}
