/*
 * Provides the in-level pause menu, its options for input sensitivity and background effects, and
 * the way back to the main menu. Start reads the saved settings and finds the scene objects the
 * menu changes. Update turns key presses and the first click into flags, which OnGUI consumes to
 * toggle pause, draw the menus and save settings. LoadMenu parks the ball and hands off to the
 * balldeath component on MainCube. Pausing saves the two texts' alpha values and whether time was
 * already stopped, and resuming restores them.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelsMenu : MonoBehaviour
{
	public string mainMenuSceneName;

	public Font pauseMenuFont;

	public GUISkin customSkinMed;

	public GUISkin customSkinSml;

	public int menuSelect;

	public int Sensitivity;

	public int Background;

	private bool pauseEnabled;

	public GameObject LevelText;

	public float savedLevelalpha;

	public GameObject CounterText;

	public float savedCounteralpha;

	public bool alreadyPaused;

	public GameObject Aura;

	public GameObject Stars;

	public bool PausePressed;

	public bool Starting;

	public bool Quitting;

	public GameObject MainCube;

	public GameObject objBall;

	public virtual void Start()
	{
		Screen.showCursor = false;
		Quitting = false;
		objBall = GameObject.Find("Ball");
		Sensitivity = PlayerPrefs.GetInt("Sensitivity");
		Background = PlayerPrefs.GetInt("Background");
		Aura = GameObject.Find("Aura");
		Stars = GameObject.Find("Particle System");
		LevelText = GameObject.Find("Text_Level");
		CounterText = GameObject.Find("Text_Counter");
		MainCube = GameObject.Find("MainCube");
		// Background 1 hides both effects, 2 shows only the stars and 3 shows both. Any other
		// value, such as the 0 GetInt returns for a missing key, leaves the renderers as placed in
		// the scene.
		if (Background == 1)
		{
			Stars.transform.particleSystem.renderer.enabled = false;
			Aura.particleEmitter.renderer.enabled = false;
		}
		if (Background == 2)
		{
			Aura.particleEmitter.renderer.enabled = false;
			Stars.transform.particleSystem.renderer.enabled = true;
		}
		if (Background == 3)
		{
			Aura.particleEmitter.renderer.enabled = true;
			Stars.transform.particleSystem.renderer.enabled = true;
		}
	}

	public virtual void Update()
	{
		// The Menu key always requests a toggle; Escape does so only outside the last scene, after
		// the first click and before quitting.
		if (Input.GetKeyDown(KeyCode.Menu) || (Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevel < Application.levelCount - 1 && Starting && !Quitting))
		{
			PausePressed = true;
		}
		if (Input.GetMouseButtonUp(0))
		{
			Starting = true;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin.box.font = pauseMenuFont;
		GUI.skin.button.font = pauseMenuFont;
		GUI.skin = customSkinMed;
		if (!Quitting)
		{
			// The empty button covers the right third of the lower half of the screen. Because of
			// short-circuiting, it is drawn only when no key press is pending.
			if (((PausePressed || GUI.Button(new Rect(Screen.width / 3 * 2, Screen.height / 2, Screen.width / 3, Screen.height / 2), string.Empty)) && Application.loadedLevel < Application.levelCount - 1 && Starting) && !Quitting)
			{
				if (!pauseEnabled)
				{
					savedLevelalpha = LevelText.guiText.material.color.a;
					savedCounteralpha = CounterText.guiText.material.color.a;
					Color levelColor = LevelText.guiText.material.color;
					levelColor.a = 1f;
					LevelText.guiText.material.color = levelColor;
					Color counterColor = CounterText.guiText.material.color;
					counterColor.a = 0f;
					CounterText.guiText.material.color = counterColor;
					CounterText.active = false;
					pauseEnabled = true;
					// Remembers whether time was already frozen, as after the intro fade, so
					// resuming does not start it.
					if (Time.timeScale == 0f)
					{
						alreadyPaused = true;
					}
					else
					{
						alreadyPaused = false;
					}
					Time.timeScale = 0f;
					menuSelect = 0;
					Screen.showCursor = true;
				}
				else
				{
					// Resuming by toggle restores the saved alpha values and the counter, the same
					// as the Resume button below.
					Color levelColor = LevelText.guiText.material.color;
					levelColor.a = savedLevelalpha;
					LevelText.guiText.material.color = levelColor;
					Color counterColor = CounterText.guiText.material.color;
					counterColor.a = savedCounteralpha;
					CounterText.guiText.material.color = counterColor;
					CounterText.active = true;
					pauseEnabled = false;
					if (!alreadyPaused)
					{
						Time.timeScale = 1f;
					}
				}
			}
			if (pauseEnabled)
			{
				if (menuSelect == 0)
				{
					if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 6 * 2, 400f, 50f), "Resume"))
					{
						Color levelColor = LevelText.guiText.material.color;
						levelColor.a = savedLevelalpha;
						LevelText.guiText.material.color = levelColor;
						Color counterColor = CounterText.guiText.material.color;
						counterColor.a = savedCounteralpha;
						CounterText.guiText.material.color = counterColor;
						CounterText.active = true;
						pauseEnabled = false;
						if (!alreadyPaused)
						{
							Time.timeScale = 1f;
						}
					}
					if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 6 * 3, 400f, 50f), "Options"))
					{
						menuSelect = 1;
					}
					if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 6 * 4, 400f, 50f), "Main Menu") && !Quitting)
					{
						Quitting = true;
						LoadMenu();
					}
				}
				if (menuSelect == 1)
				{
					GUI.skin = customSkinSml;
					GUI.Button(new Rect(Screen.width / 4, Screen.height / 12 * 4, Screen.width / 2, 50f), "Sensitivity");
					GUI.Button(new Rect(Screen.width / 4, Screen.height / 12 * 7, Screen.width / 2, 50f), "Background");
					string sensitivityText = null;
					string backgroundText = null;
					if (Sensitivity == 1)
					{
						sensitivityText = "Very Low";
					}
					if (Sensitivity == 2)
					{
						sensitivityText = "Low";
					}
					if (Sensitivity == 3)
					{
						sensitivityText = "Medium";
					}
					if (Sensitivity == 4)
					{
						sensitivityText = "High";
					}
					if (Sensitivity == 5)
					{
						sensitivityText = "Very High";
					}
					if (Background == 1)
					{
						backgroundText = "Off";
					}
					if (Background == 2)
					{
						backgroundText = "Low";
					}
					if (Background == 3)
					{
						backgroundText = "High";
					}
					GUI.Label(new Rect(Screen.width / 8 * 5 + 10, Screen.height / 12 * 5.5f, Screen.width / 3, 50f), sensitivityText);
					GUI.Label(new Rect(Screen.width / 8 * 5 + 10, Screen.height / 12 * 8.5f, Screen.width / 3, 50f), backgroundText);
					GUI.skin = customSkinMed;
					// The slider returns a float and the cast truncates it, so 4.9 becomes 4;
					// Mathf.Round leaves the int value unchanged. Both values are saved on every
					// OnGUI call while Options is open.
					Sensitivity = (int)GUI.HorizontalSlider(new Rect(Screen.width / 8 * 3, Screen.height / 12 * 6, Screen.width / 4, 25f), Mathf.Round(Sensitivity), 1f, 5f);
					Background = (int)GUI.HorizontalSlider(new Rect(Screen.width / 8 * 3, Screen.height / 12 * 9, Screen.width / 4, 25f), Mathf.Round(Background), 1f, 3f);
					PlayerPrefs.SetInt("Sensitivity", Sensitivity);
					PlayerPrefs.SetInt("Background", Background);
					if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 12 * 10, 200f, 50f), "Back"))
					{
						menuSelect = 0;
					}
					// Reapplies the background mapping used in Start, so a change shows at once.
					if (Background == 1)
					{
						Aura.particleEmitter.renderer.enabled = false;
						Stars.transform.particleSystem.renderer.enabled = false;
					}
					if (Background == 2)
					{
						Aura.particleEmitter.renderer.enabled = false;
						Stars.transform.particleSystem.renderer.enabled = true;
					}
					if (Background == 3)
					{
						Aura.particleEmitter.renderer.enabled = true;
						Stars.transform.particleSystem.renderer.enabled = true;
					}
				}
			}
		}
		// Volume drops by one per second while quitting, once a frame at the repaint. The
		// level-select scene sets it back to 1.
		if (Quitting && Event.current.type == EventType.Repaint)
		{
			AudioListener.volume -= 1 * Time.deltaTime;
		}
		// Clearing the flag at the end of each call makes one key press toggle pause once, even
		// though OnGUI runs several times a frame.
		PausePressed = false;
		GUI.skin = customSkinSml;
	}

	public virtual void LoadMenu()
	{
		// Parks the ball at height 100 with no velocity or gravity and makes MainCube kinematic,
		// so neither moves while quitting.
		Vector3 position = objBall.transform.position;
		position.y = 100;
		objBall.transform.position = position;
		objBall.rigidbody.velocity = Vector3.zero;
		objBall.rigidbody.angularVelocity = Vector3.zero;
		objBall.rigidbody.useGravity = false;
		MainCube.transform.rigidbody.isKinematic = true;
		// Time scale is set to 1 so time-based code runs even if the game was paused. Then
		// balldeath on MainCube gets Quit set and Timer set to 6.
		Time.timeScale = 1f;
		((balldeath)MainCube.GetComponent(typeof(balldeath))).Quit = true;
		((balldeath)MainCube.GetComponent(typeof(balldeath))).Timer = 6f;
	}
}
