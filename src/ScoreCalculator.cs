/*
 * Computes a four-digit level score that winds down from 9999 to 5000, then loses points with
 * time, and adds it once to a stored total when the goal is reached.
 */
using UnityEngine;

public class ScoreCalculator : MonoBehaviour {

	public float ScoreFL = 9999;
	public int ScoreInt;
	public float TimerTime;
	public Transform Goal;
	public bool AddScore;

	void Update () {
	//Score from timer
		Component GoalLScript = Goal.GetComponent ("GoalLightScript");
		bool GoalReached = ((GoalLightScript)GoalLScript).StartCounter;
		
		if(ScoreFL > 5000) ScoreFL -= 4999 * (Time.deltaTime/3); 
		else if(!GoalReached) ScoreFL = 5000;

		TimerTime = Time.timeSinceLevelLoad - 4;
		
		// Scene 10 at 24 seconds gives 5000 - 20*(30-10) = 4600; scenes above 30 keep 5000.
		if (TimerTime >= 0 && Application.loadedLevel <= 30 && !GoalReached)
		ScoreFL = 5000 - (TimerTime*(30-Application.loadedLevel));
		
		ScoreInt = (int)ScoreFL;
		
		if(ScoreInt < 1000) ScoreInt = 1000;
		
		if(GoalReached && !AddScore) {
			PlayerPrefs.SetInt("Player Total Score", (PlayerPrefs.GetInt("Player Total Score") + ScoreInt));
			AddScore = true;
		}
		
		(gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = ScoreInt.ToString("0000");
	}
}
