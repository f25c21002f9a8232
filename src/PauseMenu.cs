/*
 * Pause overlay for a level scene, toggled by Escape. Pausing sets time scale and volume to 0 and
 * shows the cursor; resuming restores them. While the game is paused, OnGUI draws buttons that
 * load the main menu scene, load LevelSelect, open or close a column of option buttons, or quit.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMenu : MonoBehaviour
{
    public string mainMenuSceneName;

    public Font pauseMenuFont;

    /// <summary>
    /// True while paused; OnGUI draws the menu only when it is set.
    /// </summary>
    private bool pauseEnabled;

    private bool showGraphicsDropDown;

    public virtual void Start()
    {
        pauseEnabled = false;
        // These settings are static and carry over from the previous scene, so each level starts
        // running and unpaused.
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        Screen.showCursor = false;
    }

    public virtual void Update()
    {
        // Each Escape press flips between paused and running.
        if (Input.GetKeyDown(KeyCode.Escape))
            if (pauseEnabled)
            {
                pauseEnabled = false;
                Time.timeScale = 1f;
                AudioListener.volume = 1f;
                Screen.showCursor = false;
            }
            else if (!pauseEnabled)
            {
                pauseEnabled = true;
                AudioListener.volume = 0f;
                Time.timeScale = 0f;
                Screen.showCursor = true;
            }
    }

    public virtual void OnGUI()
    {
        GUI.skin.box.font = pauseMenuFont;
        GUI.skin.button.font = pauseMenuFont;
        if (pauseEnabled)
        {
            // Buttons stack 50 pixels apart, starting 100 above the screen centre; the option
            // column sits to their right.
            if (GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 - 100, 250f, 50f), "Main Menu"))
            {
                // Time scale persists across loads and a value of 0 would freeze the next scene,
                // so it is set back to 1 first.
                Time.timeScale = 1f;
                Application.LoadLevel(mainMenuSceneName);
            }
            if (GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 - 50, 250f, 50f), "Level Select"))
            {
                pauseEnabled = false;
                Time.timeScale = 1f;
                Application.LoadLevel("LevelSelect");
            }
            // Toggles the option column; each option button only closes it again.
            if (GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2, 250f, 50f), "Options Menu"))
                if (!showGraphicsDropDown)
                    showGraphicsDropDown = true;
                else showGraphicsDropDown = false;
            if (showGraphicsDropDown)
            {
                if (GUI.Button(new Rect(Screen.width/2 + 150, Screen.height/2, 250f, 50f), "Option 1"))
                    showGraphicsDropDown = false;

                if (GUI.Button(new Rect(Screen.width/2 + 150, Screen.height/2 + 50, 250f, 50f), "Option 2"))
                    showGraphicsDropDown = false;

                if (GUI.Button(new Rect(Screen.width/2 + 150, Screen.height/2 + 100, 250f, 50f), "Option 3"))
                    showGraphicsDropDown = false;

                if (GUI.Button(new Rect(Screen.width/2 + 150, Screen.height/2 + 150, 250f, 50f), "Option 4"))
                    showGraphicsDropDown = false;

                if (GUI.Button(new Rect(Screen.width/2 + 150, Screen.height/2 + 200, 250f, 50f), "Option 5"))
                    showGraphicsDropDown = false;

                if (GUI.Button(new Rect(Screen.width/2 + 150, Screen.height/2 + 250, 250f, 50f), "Option 6"))
                    showGraphicsDropDown = false;
                if (Input.GetKeyDown("escape"))
                    showGraphicsDropDown = false;
            }

            if (GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 + 50, 250f, 50f), "Quit Game"))
                Application.Quit();
        }
    }
}
