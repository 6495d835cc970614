/*
 * Plays a three-pulse warning effect and then runs a callback. DoAlert picks a normal or boss
 * particle profile, stores the callback, resets the pulse count and activates the object. Update
 * then counts down and fires one pulse at a time through ParticleController.Emit. That callback
 * counts the pulse and either lets Update schedule the next one or, after the third, deactivates
 * the object and invokes the stored action.
 */
using UnityEngine;
using System;

public class Alert : MonoBehaviour
{
    private const float alert_interval = 0.1f;
    private const float alert_duration = 0.4f;
    private const float alert_startSize = 2f;
    private const float alert_endSize = 4f;
    private const float alert_startAlpha = 1f;
    private const float alert_endAlpha = 0f;
    private const float alert_startSizeAdd = 0.2f;
    private const float alert_stayTime = 0.5f;

    private const float boss_interval = 0.1f;
    private const float boss_duration = 0.25f;
    private const float boss_startSize = 2f;
    private const float boss_endSize = 4f;
    private const float boss_startAlpha = 1f;
    private const float boss_endAlpha = 0f;
    private const float boss_startSizeAdd = 0.2f;
    private const float boss_stayTime = 0.1f;

    /// <summary>
    /// Number of pulses whose Emit callback has run; reaching 3 ends the alert.
    /// </summary>
    public int alertCount;

    public UISprite[] sprite;

    public ParticleController particleController;

    /// <summary>
    /// Kept false while a pulse is emitting, so Update cannot start a second pulse before the Emit
    /// callback re-enables it.
    /// </summary>
    private bool AllowUpdate;

    public float stayTime = 0.5f;

    /// <summary>
    /// DoAlert never resets this countdown. On the first run it starts at 0, so the first pulse
    /// fires on the first frame. Later runs begin with the stayTime left from the previous alert's
    /// last pulse.
    /// </summary>
    private float timeCount;

    private System.Action alertAction;



    void Start()
    {
        this.gameObject.SetActive(false);
    }


    void Update()
    {

        if (AllowUpdate)
        {
            timeCount -= Time.deltaTime;
            if (timeCount < 0)
            {
                timeCount = this.stayTime;
                AllowUpdate = false;
                // Pulses are counted from 0, so only the third pulse (count 2) plays the sound
                // with the extra arguments.
                if (alertCount >= 2)
                {
                    AudioManager.INSTANCE.Play("alert", new Vector3(), 1f, 0.7f);
                }
                else
                {
                    AudioManager.INSTANCE.Play("alert");
                }
                this.particleController.Emit(delegate ()
                {
                    alertCount++;
                    if (alertCount >= 3)
                    {
                        AllowUpdate = false;
                        this.gameObject.SetActive(false);
                        if (alertAction != null)
                            alertAction();
                    }
                    else
                    {
                        AllowUpdate = true;
                    }
                }, this.particleController.length - 1);
            }
        }
    }



    public void DoAlert(System.Action action, bool isBossWarm)
    {
        AudioManager.INSTANCE.Play("wave");

        // The boss profile uses a shorter duration (0.25 vs 0.4) and stay time (0.1 vs 0.5), so
        // its pulses run faster.
        if (isBossWarm)
        {
            this.particleController.interval = alert_interval;
            this.particleController.duration = boss_duration;
            this.particleController.startSize = boss_startSize;
            this.particleController.endSize = boss_endSize;
            this.particleController.startAlpha = boss_startAlpha;
            this.particleController.endAlpha = boss_endAlpha;
            this.particleController.startSizeAdd = boss_startSizeAdd;
            this.stayTime = boss_stayTime;
        }
        else
        {
            this.particleController.interval = alert_interval;
            this.particleController.duration = alert_duration;
            this.particleController.startSize = alert_startSize;
            this.particleController.endSize = alert_endSize;
            this.particleController.startAlpha = alert_startAlpha;
            this.particleController.endAlpha = alert_endAlpha;
            this.particleController.startSizeAdd = alert_startSizeAdd;
            this.stayTime = alert_stayTime;
        }

        this.alertAction = action;
        AllowUpdate = true;
        alertCount = 0;
        this.gameObject.SetActive(true);
        this.gameObject.transform.localScale = Vector3.one;
        this.particleController.Hide();

    }
}
