/*
 * Runs a goal that opens once enough light blocks are lit, and drives the level's intro fade,
 * finish sequence and best-time record. LightUp keeps a running count of lit blocks and sets
 * Ready. OnTriggerEnter acts only when Ready: it saves a best time and starts the rise. Update
 * then lifts the ball slowly, and fast once the effect emits. OnGUI fades to black and loads the
 * next scene after the ball passes y 100.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GoalLightScript : MonoBehaviour
{
	public Transform objBall;

	public Transform objCube;

	public Transform objEffect;

	public Transform objCameraFollow;

	public int TotalLights;

	public bool Ready;

	public int LightsOn;

	public float Counter;

	public bool StartCounter;

	public bool LightSpeed;

	public float alphaFadeValue = 1f;

	public float alphaFadeValue1 = 1f;

	public Texture blackTexture;

	private bool Started = true;

	public Transform Text_Level;

	public bool HighScore;

	private bool Tapped;

	private bool RecordAnchored;

	public virtual void Start()
	{
		// With no lights to collect, LightUp(0) compares 0 with 0, so the goal starts out ready.
		if (TotalLights == 0)
		{
			LightUp(0);
		}
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			Tapped = true;
		}
		if (Started)
		{
			// Clamp01 caps each step; at 60 fps the overlay loses about 0.0083 a frame and clears
			// in about 2 seconds.
			alphaFadeValue -= 1f * Mathf.Clamp01(Time.deltaTime * 0.5f);
			if (alphaFadeValue < 0f)
			{
				alphaFadeValue = 0f;
				Started = false;
				// If no click came during the fade, game time is frozen when the fade ends.
				if (!Tapped)
				{
					Time.timeScale = 0f;
				}
			}
		}
		if (StartCounter)
		{
			objCameraFollow.transform.position = objBall.transform.position;
			Counter += 1 * Time.deltaTime;
			Vector3 position = objBall.transform.position;
			position.y += 1 * Time.deltaTime;
			objBall.transform.position = position;
			if (Counter > 2f)
			{
				objEffect.particleEmitter.emit = true;
			}
			if (objEffect.particleEmitter.emit)
			{
				StartCounter = false;
				LightSpeed = true;
			}
		}
		if (LightSpeed)
		{
			Vector3 position = objBall.transform.position;
			position.y += 50 * Time.deltaTime;
			objBall.transform.position = position;
		}
	}

	public virtual void OnTriggerEnter()
	{
		if (Ready)
		{
			if (!PlayerPrefs.HasKey("Lowest Time " + (Application.loadedLevel - 1)))
			{
				// The stored time drops six seconds and is truncated: 46.7 seconds since load
				// saves 40.
				PlayerPrefs.SetInt("Lowest Time " + (Application.loadedLevel - 1), (int)(Time.timeSinceLevelLoad - 6f));
				HighScore = true;
			}
			else if (PlayerPrefs.GetInt("Lowest Time " + (Application.loadedLevel - 1)) > Time.timeSinceLevelLoad - 6f)
			{
				PlayerPrefs.SetInt("Lowest Time " + (Application.loadedLevel - 1), (int)(Time.timeSinceLevelLoad - 6f));
				HighScore = true;
			}
			animation.Play("GoalLightOn");
			objCube.rigidbody.angularDrag = 100f;
			objBall.rigidbody.isKinematic = true;
			StartCounter = true;
		}
	}

	public virtual void OnGUI()
	{
		if (Started)
		{
			GUI.color = new Color(0f, 0f, 0f, alphaFadeValue);
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blackTexture);
		}
		if (LightSpeed && !(objBall.transform.position.y <= 100f))
		{
			// This counts up from the 0 left by the intro fade. OnGUI can run more than once a
			// frame, and each call adds a step.
			alphaFadeValue += Mathf.Clamp01(Time.deltaTime / 2f);
			GUI.color = new Color(0f, 0f, 0f, alphaFadeValue);
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blackTexture);
			if (!(alphaFadeValue < 1f))
			{
				alphaFadeValue = 1f;
				Application.LoadLevel(Application.loadedLevel + 1);
			}
		}
		if (!HighScore)
		{
			return;
		}
		if (!RecordAnchored)
		{
			RecordAnchored = true;
			GameObject.Find("Text_Level").guiText.anchor = TextAnchor.UpperCenter;
		}
		int lowestTime = PlayerPrefs.GetInt("Lowest Time " + (Application.loadedLevel - 1));
		// Example: 125 seconds gives 2 minutes and 5 seconds, shown as 02m 05s.
		int minutes = lowestTime / 60;
		int seconds = lowestTime - minutes * 60;
		GameObject.Find("Text_Level").guiText.text = "New Record!\n" + minutes.ToString("00") + "m " + seconds.ToString("00") + "s";
		Color color = GameObject.Find("Text_Level").guiText.material.color;
		color.a = alphaFadeValue1;
		GameObject.Find("Text_Level").guiText.material.color = color;
		alphaFadeValue1 -= 0.25f * Time.deltaTime;
		if (alphaFadeValue1 < 0f)
		{
			alphaFadeValue1 = 0f;
		}
	}

	public virtual void LightUp(object Switch)
	{
		LightsOn += UnityBuiltins.parseInt(Switch.ToString());
		if (LightsOn == TotalLights)
		{
			Ready = true;
			animation.Play("GoalLightEnabled");
		}
		// Ready is cleared only when the count moves off the total, so the disabled clip plays
		// once per move away.
		if (LightsOn != TotalLights && Ready)
		{
			Ready = false;
			animation.Play("GoalLightDisabled");
		}
	}
}
