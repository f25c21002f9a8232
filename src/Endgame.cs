using UnityEngine;

public class Endgame : MonoBehaviour {
	
	public GUISkin customSkin;
	public Font pauseMenuFont;
	public string mainMenuSceneName;
	
	public Texture blackTexture;
	public float alphaFadeValue;
	
    void OnGUI()
 {  	
 	//initial delay; moves once a frame, at the repaint
 	if (Time.timeSinceLevelLoad > 5 && Event.current.type == EventType.Repaint){
 		Vector3 position = transform.position;
 		position.y += 0.05f * Time.deltaTime;//moves up 0.05 units/sec
 		transform.position = position;
 	}
 	//start fade above a height of 3
 	if (transform.position.y > 3){
 		alphaFadeValue = Mathf.Clamp01(transform.position.y - 3);//fades to black
 		AudioListener.volume = Mathf.Clamp01(4 - transform.position.y);//fades out music, although could be bad
 	}
 	//screen to black, load the scene
 	if (transform.position.y > 4) Application.LoadLevel("MainMenuDemo1");
 	
 	GUI.skin = customSkin;
 	GUI.skin.box.font = pauseMenuFont;
 	GUI.skin.button.font = pauseMenuFont;
 	
    	GUI.color = new Color(0,0,0,alphaFadeValue);//set up the background alpha
      	GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),blackTexture);//draw the fade background
 	
 	//credits and stuff
    GetComponent<GUIText>().text = "Congratulations!\nYou have done the\nimprobable!\nNow go tell your friends!\n\n\n\n\n\n\n\n\n\n\ndesigned and created by\nAlex Morgan\nJamie Lee\n\n"+
    								" Music by \n Alex Morgan\n\n"+
    								"thanks, casey, for the cookies!";
  }

	void Transition()
	{
	}
}
