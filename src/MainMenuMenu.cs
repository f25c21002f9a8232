/*
 * Draws the main menu with immediate-mode GUI and keeps its settings in PlayerPrefs. Start reads
 * saved progress, sensitivity and background, fills in defaults, and shows or hides the background
 * particles to match. OnGUI then draws one of three screens chosen by menuSelect: main buttons,
 * level select or options. A Play or level button sets loadLevel, and later GUI passes fade to
 * black and lower volume before loading a scene. The options sliders write back to PlayerPrefs and
 * reapply the background setting at once.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class MainMenuMenu : MonoBehaviour
{
    public string mainMenuSceneName;

    public Font pauseMenuFont;

    public GUISkin customSkinMed;

    public GUISkin customSkinSml;

    /// <summary>
    /// Screen drawn by OnGUI: 0 main, 1 level select, 2 options; any other value draws only the
    /// fade-in.
    /// </summary>
    public int menuSelect;

    /// <summary>
    /// Progress read from the SavedLevels key; level indexes below it are unlocked on the select
    /// screen.
    /// </summary>
    public int SavedLevels;

    /// <summary>
    /// Sensitivity runs from 1 to 5.
    /// </summary>
    public int Sensitivity;

    /// <summary>
    /// 1 hides both effects, 2 shows only the stars, 3 shows aura and stars.
    /// </summary>
    public int Background;

    /// <summary>
    /// Zero-based index into LevelScreens, shown as Level SelectedLevel+1.
    /// </summary>
    public int SelectedLevel;

    /// <summary>
    /// Preview images; their count sets how many levels the select screen can browse.
    /// </summary>
    public Texture2D[] LevelScreens;

    public Texture2D LeftArrow;

    public Texture2D RightArrow;

    public Texture2D Locked;

    public Texture2D blackTexture;

    /// <summary>
    /// Opacity of the fade-out overlay, rising from 0 to 1 once loadLevel is set.
    /// </summary>
    public float alphaValue;

    /// <summary>
    /// Stays set until the scene changes, so the fade runs over many frames and further clicks do
    /// nothing.
    /// </summary>
    public bool loadLevel;

    public bool Started = true;

    public float alphaFadeValue = 1f;

    /// <summary>
    /// Found by name in Start; their renderers are toggled by the Background setting.
    /// </summary>
    public GameObject Aura;

    public GameObject Stars;

    private bool showGraphicsDropDown;

    public virtual void Start()
    {
        // Time scale, volume and cursor are static and carry over between scenes, and the pause
        // menu and fade-out change them, so they are reset here.
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        Screen.showCursor = true;
        // GetInt returns 0 for a missing key, so 0 counts as unset and is replaced by the default
        // 3.
        if (PlayerPrefs.GetInt("Sensitivity") == 0)
            PlayerPrefs.SetInt("Sensitivity", 3);
        if (PlayerPrefs.GetInt("Background") == 0)
            PlayerPrefs.SetInt("Background", 3);
        SavedLevels = PlayerPrefs.GetInt("SavedLevels");
        Sensitivity = PlayerPrefs.GetInt("Sensitivity");
        Background = PlayerPrefs.GetInt("Background");
        // Both objects must exist under these names, because the renderer toggles below
        // dereference them.
        Aura = GameObject.Find("Aura");
        Stars = GameObject.Find("Particle System");
        // Values other than 1 to 3 leave both renderers as they are.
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

    public virtual void Update()
    {
    }

    /// <summary>
    /// OnGUI runs once per GUI event, several times a frame, so every draw and button check here
    /// repeats on each pass.
    /// </summary>
    public virtual void OnGUI()
    {
        GUI.skin.box.font = pauseMenuFont;
        GUI.skin.button.font = pauseMenuFont;
        GUI.skin = customSkinMed;
        if (Started)
        {
            // Fade-in from black: alpha drops 0.5 per second, once a frame at the repaint, so it
            // clears in about 2 seconds starting from 1.
            if (Event.current.type == EventType.Repaint)
                alphaFadeValue -= 0.5f*Time.deltaTime;
            // Once the overlay is clear, Started turns off and later passes skip the fade-in.
            if (!(alphaFadeValue > 0))
            {
                Started = false;
                alphaFadeValue = 0;
            }

            // Drawn before the buttons, so they render on top of the black overlay.
            GUI.color = new Color(0f, 0f, 0f, alphaFadeValue);
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width,Screen.height), blackTexture);
        }

        // Resets the tint so the buttons draw at full opacity.
        GUI.color = new Color(1f, 1f, 1f, 1f);
        if (menuSelect == 0)
        {
            // With at most one level saved, Play loads the next scene directly; otherwise Continue
            // opens the select screen at the newest unlocked level.
            if (SavedLevels <= 1)
            {
                if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 6 * 2, 400f, 70f), "Play") &&
                    !loadLevel)
                    loadLevel = true;
            }else if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 6 * 2, 400f, 70f), "Continue"))
            {
                // For example, SavedLevels 5 selects index 4, shown as Level 5.
                SelectedLevel = SavedLevels - 1;
                // An index past the last preview is set to 0 here only if a best time exists under
                // that key; the range check on the select screen also resets it.
                if (SelectedLevel >= LevelScreens.Length &&
                    PlayerPrefs.HasKey("Lowest Time " + SelectedLevel))
                    SelectedLevel = 0;
                menuSelect = 1;
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 6 * 3, 400f, 70f), "Options"))
                menuSelect = 2;
            if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 6 * 4, 400f, 70f), "Quit"))
                Application.Quit();
            // Unlike the fade-in, alpha grows by half the frame time on every GUI pass, not only
            // on repaint, and volume falls as 1 minus alpha.
            if (loadLevel)
            {
                GUI.color = new Color(0f, 0f, 0f, alphaValue);
                GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blackTexture);
                if (!(alphaValue >= 1f))
                {
                    alphaValue += Time.deltaTime / 2f;
                    AudioListener.volume = 1f - alphaValue;
                }

                // At full black, alpha is pinned to 1 and the next scene by build index is loaded.
                if (!(alphaValue < 1f))
                {
                    alphaValue = 1f;
                    Application.LoadLevel(Application.loadedLevel + 1);
                }
            }
        }

        int lowestTime;
        int minutes;
        int seconds;
        if (menuSelect == 1)
        {
            // The arrows step the index, and the checks after them wrap it at both ends; with 10
            // previews, 10 becomes 0 and -1 becomes 9.
            if (GUI.Button(new Rect(Screen.width / 10, Screen.height / 2, Screen.width / 10, 75f), LeftArrow))
                SelectedLevel--;
            if (GUI.Button(new Rect(Screen.width / 10 * 8, Screen.height / 2, Screen.width / 10, 75f), RightArrow))
                SelectedLevel++;
            if (SelectedLevel >= LevelScreens.Length)
                SelectedLevel = 0;
            if (SelectedLevel < 0)
                SelectedLevel = LevelScreens.Length - 1;
            if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 7 * 6, 200f, 50f), "Back"))
                menuSelect = 0;
            // Only indexes below SavedLevels can be played; the others show the Locked image on a
            // button that does nothing.
            if (SelectedLevel < SavedLevels)
            {
                if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 7 * 2, Screen.width / 2, Screen.height / 2), LevelScreens[SelectedLevel]) &&
                    !loadLevel)
                    loadLevel = true;
            }
            else
              GUI.Button(new Rect(Screen.width / 4, Screen.height / 7 * 2, Screen.width / 2, Screen.height / 2), Locked);
            GUI.skin = customSkinSml;
            // Best times are whole seconds stored under the one-based level number, and GetInt
            // gives 0 when the key is absent, so HasKey decides whether a time is shown.
            lowestTime = PlayerPrefs.GetInt("Lowest Time " + (SelectedLevel + 1));
            if (PlayerPrefs.HasKey("Lowest Time " + (SelectedLevel + 1)))
            {
                // For example, 135 seconds gives 2 minutes and 15 seconds, shown as 02m 15s.
                minutes = lowestTime/60;
                seconds = lowestTime - minutes*60;
                GUI.Button(new Rect(Screen.width / 2 - 200, (Screen.height / 7) * 4.5f, 400f, 100f), minutes.ToString("00") + "m " + seconds.ToString("00") + "s");
            }

            // Used as a label; its click result is ignored.
            GUI.Button(new Rect(Screen.width / 4, (Screen.height / 7) * 2.125f, Screen.width / 2, 100f), "Level " + (SelectedLevel + 1));
            if (loadLevel)
            {
                GUI.color = new Color(0f, 0f, 0f, alphaValue);
                GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blackTexture);
                if (!(alphaValue >= 1f))
                {
                    alphaValue += Time.deltaTime / 2f;
                    AudioListener.volume = 1f - alphaValue;
                }

                if (!(alphaValue < 1f))
                {
                    alphaValue = 1f;
                    // Level index i loads build scene i+2, so index 0 loads scene 2.
                    Application.LoadLevel(SelectedLevel + 2);
                }
            }
        }

        string sensitivityText;
        string backgroundText;
        if (menuSelect == 2)
        {
            // Cleared on each pass, so a value outside the known range leaves its label empty.
            sensitivityText = null;
            backgroundText = null;
            GUI.skin = customSkinSml;
            GUI.Button(new Rect(Screen.width / 4, Screen.height / 12 * 4, Screen.width / 2, 50f), "Sensitivity");
            GUI.Button(new Rect(Screen.width / 4, Screen.height / 12 * 7, Screen.width / 2, 50f), "Background");
            if (Sensitivity == 1)
                sensitivityText = "Very Low";
            if (Sensitivity == 2)
                sensitivityText = "Low";
            if (Sensitivity == 3)
                sensitivityText = "Medium";
            if (Sensitivity == 4)
                sensitivityText = "High";
            if (Sensitivity == 5)
                sensitivityText = "Very High";
            if (Background == 1)
                backgroundText = "Off";
            if (Background == 2)
                backgroundText = "Low";
            if (Background == 3)
                backgroundText = "High";
            GUI.Label(new Rect(Screen.width / 8 * 5 + 10, (Screen.height / 12) * 5.5f, Screen.width/3, 50f), sensitivityText);
            GUI.Label(new Rect(Screen.width/8*5 + 10, (Screen.height/12)*8.5f, Screen.width/3, 50), backgroundText);
            GUI.skin = customSkinMed;
            // The slider value is truncated to int, so the top value is reached only at the far
            // right; 4.9 becomes 4.
            Sensitivity = (int) GUI.HorizontalSlider(new Rect(Screen.width / 8 * 3, Screen.height / 12 * 6, Screen.width / 4, 25f), Mathf.Round(Sensitivity), 1f, 5f);
            Background = (int)GUI.HorizontalSlider(new Rect(Screen.width / 8 * 3, Screen.height / 12 * 9, Screen.width / 4, 25f), Mathf.Round(Background), 1f, 3f);
            // Written on every GUI pass while this screen is open, not only when a value changes.
            PlayerPrefs.SetInt("Sensitivity", Sensitivity);
            PlayerPrefs.SetInt("Background", Background);
            if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 12 * 10, 200f, 50f), "Back"))
                menuSelect = 0;
            // Reapplied at once, so moving the slider previews the background.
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
