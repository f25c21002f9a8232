/*
 * Keeps one music player alive across scene loads and picks a track by scene index range. Start
 * destroys any extra object tagged Music and hides this object's GUIText. OnLevelWasLoaded resets
 * the text timer, records progress in SavedLevels, and either starts a range's track at once or
 * sets ChangeMe, so that Update fades the volume down and swaps the clip. FixedUpdate fades the
 * GUIText out between 2 and 4 seconds into a level scene, once the player has clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class Music : MonoBehaviour
{
    public AudioClip Menu;

    public AudioClip IronStage;

    public AudioClip CopperStage;

    public AudioClip SilverStage;

    public AudioClip GoldStage;

    public AudioClip PlatinumStage;

    /// <summary>
    /// Scene index loaded before the current one; decides whether a track starts fresh or is
    /// swapped with a fade.
    /// </summary>
    public int prevlevel;

    /// <summary>
    /// Set when a clip swap is pending; Update lowers the volume until FadeValue reaches 0, then
    /// plays ChangeTo.
    /// </summary>
    public bool ChangeMe;

    public AudioClip ChangeTo;

    /// <summary>
    /// Starts at 0.5 and falls 0.6 per second, so a pending swap takes about 0.83 seconds.
    /// </summary>
    public float FadeValue = 0.5f;

    public bool Started;

    /// <summary>
    /// Seconds since the level loaded, stopping at about 4; drives the GUIText fade.
    /// </summary>
    public float Timer;

    public float alphaFadeValue;

    public virtual void Start()
    {
        // More than one tagged object means another player already exists, so this copy is
        // destroyed; otherwise it survives scene loads.
        if (GameObject.FindGameObjectsWithTag("Music").Length > 1)
            Destroy(gameObject);
        else
            DontDestroyOnLoad(gameObject);
        Color color = guiText.material.color;
        color.a = 0;
        guiText.material.color = color;
    }

    public virtual void Update()
    {
        // Records the first mouse release after a load, which lets FixedUpdate start the text
        // fade.
        if (Input.GetMouseButtonUp(0) && !Started)
            Started = true;
        if (!ChangeMe)
            return;
        FadeValue -= 0.6f*Time.deltaTime;
        if (!(FadeValue > 0))
        {
            FadeValue = 0.5f;
            audio.clip = ChangeTo;
            audio.Play();
            ChangeMe = false;
        }
        // Volume follows FadeValue while the swap is pending; after the swap it is left at the
        // reset value 0.5.
        AudioListener.volume = FadeValue;
    }

    public virtual void FixedUpdate()
    {
        // Only scenes after index 1 and before the last build scene show the text; every other
        // scene keeps it hidden.
        if (Application.loadedLevel > 1 && Application.loadedLevel < Application.levelCount - 1)
        {
            if (!(Timer >= 4f))
                Timer += 1*Time.deltaTime;
            if (Started)
            {
                // Between 2 and 4 seconds alpha falls linearly from 1 to 0; Timer 3 gives 0.5.
                if (!(Timer >= 4f) && !(Timer <= 2f))
                    alphaFadeValue = 1 - (Timer - 2)*0.5f;
                if (!(Timer < 4f))
                {
                    alphaFadeValue = 0;
                    Color hidden = guiText.material.color;
                    hidden.a = 0;
                    guiText.material.color = hidden;
                }
            }
            // Before the first click, alpha stays at the 1 set on load, so the text stays fully
            // visible.
            Color color = guiText.material.color;
            color.a = alphaFadeValue;
            guiText.material.color = color;
            return;
        }
        Color invisible = guiText.material.color;
        invisible.a = 0;
        guiText.material.color = invisible;
    }

    public virtual void OnLevelWasLoaded(int level)
    {
        Timer = 0;
        if (Application.loadedLevel > 1 && Application.loadedLevel < Application.levelCount - 1)
            alphaFadeValue = 1f;
        Started = false;
        RenderSettings.ambientLight = new Vector4(0.5f, 0.5f, 0.5f, 1f);
        // Stores scene index minus 1 when the new scene is past the saved value; loading scene 7
        // with 5 saved stores 6.
        if (level > PlayerPrefs.GetInt("SavedLevels"))
            PlayerPrefs.SetInt("SavedLevels", level - 1);
        // Scenes 0 and 1 play the menu track unless the previous scene was 0.
        if (level == 0 || level == 1)
            if (prevlevel != 0)
            {
                audio.clip = Menu;
                audio.Play();
                AudioListener.volume = 1f;
            }
        // Entering a range from scene 1 starts its track at 0.75 volume; arriving from the listed
        // scene of the previous range (11, 21, 31 or 40) queues a faded swap instead.
        if (level >= 2 && level <= 11 && prevlevel == 1)
        {
            AudioListener.volume = 0.75f;
            audio.clip = IronStage;
            audio.Play();
        }
        if (level >= 12 && level <= 21)
        {
            if (prevlevel == 1)
            {
                AudioListener.volume = 0.75f;
                audio.clip = CopperStage;
                audio.Play();
            }
            if (prevlevel == 11)
            {
                ChangeMe = true;
                ChangeTo = CopperStage;
            }
        }
        if (level >= 22 && level <= 31)
        {
            if (prevlevel == 1)
            {
                AudioListener.volume = 0.75f;
                audio.clip = SilverStage;
                audio.Play();
            }
            if (prevlevel == 21)
            {
                ChangeMe = true;
                ChangeTo = SilverStage;
            }
        }
        if (level >= 32 && level <= 42)
        {
            if (prevlevel == 1)
            {
                AudioListener.volume = 0.75f;
                audio.clip = GoldStage;
                audio.Play();
            }
            if (prevlevel == 31)
            {
                ChangeMe = true;
                ChangeTo = GoldStage;
            }
        }
        if (level >= 41 && level <= 51)
        {
            if (prevlevel == 1)
            {
                AudioListener.volume = 0.75f;
                audio.clip = PlatinumStage;
                audio.Play();
            }
            if (prevlevel == 40)
            {
                ChangeMe = true;
                ChangeTo = PlatinumStage;
            }
        }
        // Whenever the previous scene was 1, the current clip is played again after the range
        // checks.
        if (prevlevel == 1) audio.Play();
        // Updated last, so the checks above compare against the scene that was left.
        prevlevel = level;
    }
}
