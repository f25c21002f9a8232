using UnityEngine;

public class WindDownTimer : MonoBehaviour {

	public int Seconds;
	public int Minutes;
	public float WindDownEffect = 5999;//number equals highest score
	public Transform Goal;

	private bool Tapped = false;

	void Update () {
	//Score from timer
		Component GoalLScript = Goal.GetComponent ("GoalLightScript");
		bool GoalReached = ((GoalLightScript)GoalLScript).StartCounter;
		
		// Nothing changes before the first tap.
		if(Input.GetMouseButtonUp(0)) Tapped = true;
		if (Tapped){
			if (WindDownEffect > 0){
				// Counts 5999 down to zero over about 2.5 seconds, shown as minutes and seconds.
				WindDownEffect -= 5999 * (Time.deltaTime/2.5f) ;
			    Minutes = (int)(WindDownEffect / 60);
			    Seconds = (int)(WindDownEffect - (Minutes*60));
		    } else {
			    WindDownEffect = 0;
			    Minutes = 0;
			    Seconds = 0;
		    }
				
			// After four seconds, and while the goal script's StartCounter is not set, elapsed play
			// time replaces the wind-down; minutes and seconds are measured from six, seconds
			// clamped to 0 to 60.
			if((Time.timeSinceLevelLoad >= 4) && !GoalReached){
		    	Minutes = (int)((Time.timeSinceLevelLoad - 6)/ 60);
		 		Seconds = (int)Mathf.Clamp((Time.timeSinceLevelLoad) - (Minutes * 60 + 6), 0, 60) ;
	 		}
			(gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = Minutes.ToString("00") + "m " + Seconds.ToString("00") + "s" ;
		}
	}
}
