/*
 * Shows a button that loads the MainMenu scene.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelselectMenu : MonoBehaviour
{
	public string mainMenuSceneName;

	public Font pauseMenuFont;

	public GUISkin customSkin;

	private bool showGraphicsDropDown;

	public virtual void Start()
	{
		// Resets the time scale and volume, which the pause menu and the quit fade in levels may
		// have left at 0 or lowered.
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		Screen.showCursor = false;
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		GUI.skin.box.font = pauseMenuFont;
		GUI.skin.button.font = pauseMenuFont;
		GUI.skin = customSkin;
		if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 200, 200f, 50f), "Menu"))
		{
			Application.LoadLevel("MainMenu");
		}
	}
}
