/*
 * Runs a ball's death sequence: a trigger hit or a fall below y -20 parks the ball at height 100,
 * stops its physics and starts a six-second Timer. After one second the screen fades to black over
 * another second. One stored life is then taken, and either scene index 1 loads when Quit is set
 * or the current scene reloads. OnGUI paints the black overlay at the fade alpha while Timer is
 * positive.
 */
using System;
using UnityEngine;

[Serializable]
public class balldeath : MonoBehaviour
{
    public Transform objDeathEffect;

    public float Timer = 0;

    public Transform objBall;

    public Texture blackTexture;

    public float alphaFadeValue = 0f;

    public bool reset = false;

    public bool dead = false;

    /// <summary>
    /// When set, the finished fade leaves for scene index 1 instead of replaying the current scene.
    /// </summary>
    public bool Quit = false;

    public virtual void OnTriggerEnter(Collider other)
    {
        objDeathEffect.transform.position = objBall.transform.position;
        Vector3 position = objBall.transform.position;
        position.y = 100;
        objBall.transform.position = position;
        objBall.rigidbody.velocity = Vector3.zero;
        objBall.rigidbody.angularVelocity = Vector3.zero;
        objBall.rigidbody.useGravity = false;
        objDeathEffect.particleEmitter.emit = true;
        // Six seconds leaves one for the particle burst before the fade starts at Timer 5, and the
        // fade ends at Timer 4.
        Timer = 6f;
        dead = true;
        transform.rigidbody.isKinematic = true;
    }

    public virtual void FixedUpdate()
    {
        if (!(Timer <= 0))
        {
            Timer -= 1 * Time.deltaTime;
            if (!(Timer >= 5f) && alphaFadeValue < 1)
            {
                if (objDeathEffect.particleEmitter.emit == true)
                {
                    objDeathEffect.particleEmitter.emit = false;
                }

                alphaFadeValue = 5f - Timer;
                if (!(alphaFadeValue < 1))
                {
                    alphaFadeValue = 1;
                    // Lives drop once per death: the fade stays at 1, so the steps left before the
                    // scene load skip this block.
                    PlayerPrefs.SetInt("Player Lives", PlayerPrefs.GetInt("Player Lives") - 1);
                    if (Quit)
                    {
                        Application.LoadLevel(1);
                    }
                    else
                    {
                        Application.LoadLevel(Application.loadedLevel);
                    }
                }
            }
        }

        // A ball that drops off the level dies without the particle burst, and reset stops this
        // block from firing again.
        if (!(objBall.transform.position.y >= -20) && !reset)
        {
            Vector3 position = objBall.transform.position;
            position.y = 100;
            objBall.transform.position = position;
            reset = true;
            Timer = 6f;
            objBall.rigidbody.velocity = Vector3.zero;
            objBall.rigidbody.angularVelocity = Vector3.zero;
            objBall.rigidbody.useGravity = false;
            dead = true;
        }
    }

    public virtual void OnGUI()
    {
        if (!(Timer <= 0))
        {
            GUI.color = new Color(0, 0, 0, alphaFadeValue);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
        }
    }

    public virtual void Main()
    {
    }
}
