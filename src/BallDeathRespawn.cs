/*
 * Runs a ball's death sequence: a trigger hit or a fall below y -20 parks the ball at height 100
 * with its physics stopped and starts a six-second Timer. FixedUpdate counts the Timer down. After
 * the first second it fades the screen to black over the next second, then takes one of the stored
 * lives and reloads the current scene. OnGUI draws the black overlay at the current fade alpha
 * while Timer is positive.
 */
using System;
using UnityEngine;

[Serializable]
public class BallDeathRespawn : MonoBehaviour
{
    public Transform objDeathEffect;

    public float Timer = 0;

    public Transform objBall;

    public Texture blackTexture;

    public float alphaFadeValue = 0f;

    public bool reset = false;

    public bool dead = false;

    public virtual void OnTriggerEnter(Collider other)
    {
        // Any collider entering the trigger counts as a death, and the effect is placed where the
        // ball was before the ball is lifted away.
        objDeathEffect.transform.position = objBall.transform.position;
        Vector3 position = objBall.transform.position;
        position.y = 100;
        objBall.transform.position = position;
        objBall.rigidbody.velocity = Vector3.zero;
        objBall.rigidbody.angularVelocity = Vector3.zero;
        objBall.rigidbody.useGravity = false;
        objDeathEffect.particleEmitter.emit = true;
        Timer = 6f;
        dead = true;
        transform.rigidbody.isKinematic = true;
    }

    public virtual void FixedUpdate()
    {
        if (!(Timer <= 0))
        {
            Timer -= 1 * Time.deltaTime;
            // Between Timer 6 and 5 only the particles play, and the fade then tracks the Timer;
            // for example, Timer 4.5 gives alpha 0.5.
            if (!(Timer >= 5f) && alphaFadeValue < 1)
            {
                if (objDeathEffect.particleEmitter.emit == true)
                {
                    objDeathEffect.particleEmitter.emit = false;
                }

                alphaFadeValue = 5f - Timer;
                // At Timer 4 the screen is fully black, so the life is taken and the scene
                // reloaded; the fade stays at 1, so later steps before the load take no more.
                if (!(alphaFadeValue < 1))
                {
                    alphaFadeValue = 1;
                    PlayerPrefs.SetInt("Player Lives", PlayerPrefs.GetInt("Player Lives") - 1);
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
        }

        // The reset flag keeps a fall from re-arming the Timer, and this path emits no particles.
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
