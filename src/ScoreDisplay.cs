using UnityEngine;

public class ScoreDisplay : MonoBehaviour {

	public int CurrentScore = 9999;
	public int LowestTime;
	public int LowestTimeMinutes;
	public int LowestTimeSeconds;

	public int LowestTimeFormat;

	public Transform Score;

	private bool Started = false;

	void Start () {
		// Levels are stored under scene index minus one, matching the level number shown.
		if(PlayerPrefs.HasKey("Lowest Time " + (Application.loadedLevel-1))){
	 		LowestTime = PlayerPrefs.GetInt("Lowest Time " + (Application.loadedLevel-1));//lowest time was set
		    LowestTimeMinutes = LowestTime/60;//convert time to min:sec
		    LowestTimeSeconds = LowestTime - (LowestTimeMinutes*60);
		    
			    // Packs minutes and seconds into one number, e.g. 125 seconds becomes 2 and 5, so
			    // "0205" gives 205, shown by the "00m 00s" format.
			    LowestTimeFormat = int.Parse(LowestTimeMinutes.ToString("00")+LowestTimeSeconds.ToString("00"));
		}
	}

	void Update () {
		if(Input.GetMouseButtonUp(0)) Started = true;
		
		if(Started == true){
		//if the current score is greater than the stored time, subtract from it
			if (CurrentScore > LowestTimeFormat) CurrentScore = (int)(CurrentScore - (CurrentScore - LowestTimeFormat) * (Time.deltaTime*2.5f));
		    (gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = CurrentScore.ToString("00m 00s");
		    //didn't have a high score, this is the only time (if they die, it shows)
			if (!PlayerPrefs.HasKey("Lowest Time " + (Application.loadedLevel-1)) && CurrentScore >= 0) (gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = CurrentScore.ToString("--:--");
		}
	}
}
