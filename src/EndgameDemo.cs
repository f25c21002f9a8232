/*
 * Shows an end-of-demo message and a 400-by-50 Menu button that loads the scene named by
 * mainMenuSceneName when clicked.
 */
using UnityEngine;

public class EndgameDemo : MonoBehaviour {
	
	public GUISkin customSkin;
	public Font pauseMenuFont;
	public string mainMenuSceneName;
	
    void OnGUI()
 {  	
 	GUI.skin = customSkin;
 	GUI.skin.box.font = pauseMenuFont;
 	GUI.skin.button.font = pauseMenuFont;
 	
    GetComponent<GUIText>().text = "Congratulations!\nYou've completed the\nCosmicube demo.\nTest your skills with the full\nversion on the App Store.";
    	// The button sits four fifths down the screen and is centred by subtracting half its
    	// width.
    	if(GUI.Button(new Rect(Screen.width/2-200,Screen.height/5*4,400,50), "Menu"))
    		Application.LoadLevel (mainMenuSceneName);
   }

	void Update()
	{
	}
}
