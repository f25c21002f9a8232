/*
 * Draws a Menu button half the screen wide that loads the scene named by mainMenuSceneName when
 * clicked.
 */
using UnityEngine;

public class EndgameMenuButton : MonoBehaviour {
	
	public GUISkin customSkin;
	public Font pauseMenuFont;
	public string mainMenuSceneName;
	
    void OnGUI()
 {  	
 	GUI.skin = customSkin;
 	GUI.skin.box.font = pauseMenuFont;
 	GUI.skin.button.font = pauseMenuFont;
 	
    	// Starting at a quarter of the width and spanning two quarters leaves equal margins.
    	if(GUI.Button(new Rect(Screen.width/4,Screen.height/5*4,Screen.width/4*2,50), "Menu"))
    		Application.LoadLevel (mainMenuSceneName);
   }
}
