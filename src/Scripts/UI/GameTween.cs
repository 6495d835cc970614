/*
 * Drives a normalized factor from 0 toward 1 over duaration seconds in Update and hands it to a
 * subclass through OnTweenUdate. Once, Loop and PingPong decide what happens when the factor
 * leaves 0–1. Begin and BeginReverse start a run, call OnStart first, and store an object and
 * message name to SendMessage when a Once run ends. GameColorTween blends a colour into every
 * RGBARectangle on its GameObject.
 */
using UnityEngine;

public abstract class GameBaseTween : MonoBehaviour 
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut,
    }
    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }
    public bool isOn = false;
    float factor;
    public float duaration = 1;
    float mDeltaTime;
    public Style style = Style.Once;
    public Method method = Method.Linear;
    public  GameObject mesageRecevie = null;
    public string callWhenEnd;
    protected bool isReverse = false ;
    /// <summary>
    /// Unity calls Reset when the component is added or reset in the inspector, which restores
    /// these defaults.
    /// </summary>
    void Reset()
    {
        duaration = 1;
        style = Style.Once;
        method = Method.Linear;
    }
    void Start()
    {
        // isOn set in the inspector auto-starts the tween, and it is cleared first because Begin
        // ignores calls while isOn is true.
        if (isOn == true)
        {
            isOn = false;
            Begin(mesageRecevie, callWhenEnd);
        }
    }
    void Update()
    {
        if (isOn == false) return;
        // The factor grows by 1/duaration per second, so with duaration 2 it moves 0.5 per second.
        factor += mDeltaTime * Time.deltaTime;
        if (factor > 1 || factor < 0)
        {
            switch (style)
            {
                case Style.Loop:
                    {
                        // Wraps around, so 1.1 becomes 0.1.
                        factor -= Mathf.Floor(factor);
                        break;
                    }
                case Style.Once:
                    {
                        if (mesageRecevie != null)
                            mesageRecevie.SendMessage(callWhenEnd);
                        // The factor can be just over 1 here and is still passed to OnTweenUdate
                        // this frame.
                        enabled = false;
                        isOn = false;
                        break;
                    }
                case Style.PingPong:
                    {
                        // Clamps to the edge and reverses direction, so the factor bounces between
                        // 0 and 1.
                        if (factor > 1)
                            factor = 1;
                        else
                            factor = 0;
                        mDeltaTime = -mDeltaTime;
                        break;
                    }
            }
        }
        OnTweenUdate(factor);
    }

public void Begin(GameObject obj,string msg)
    {
        // Ignored while a run is active; Stop must be called first to restart.
        if (isOn == false)
        {
            isOn = true;
            mDeltaTime = 1 / duaration;
            factor = 0;
            mesageRecevie = obj;
            callWhenEnd = msg;
            OnStart();
            enabled = true;
            isReverse = false ;
            // Calls Update at once so the subclass applies its first value before the next frame.
            Update();
        }
    }
    public void BeginReverse(GameObject obj, string msg)
    {
        if (isOn == false)
        {
            isOn = true;
            mDeltaTime = 1 / duaration;
            factor = 0;
            mesageRecevie = obj;
            callWhenEnd = msg;
            OnStart();
            enabled = true;
            // The factor still runs from 0 to 1, and subclasses read isReverse to swap their
            // endpoints.
            isReverse = true;
            Update();
        }
    }
    public void Stop()
    {
        if (isOn == true)
            isOn = false;
    }
    public abstract void OnTweenUdate(float factor);
    public abstract void OnStart();
}

public class GameColorTween  : GameBaseTween
{
    public Color from;
    public Color to;
    RGBARectangle r;
    Component[] list;
    #region BaseTween

    public override void OnTweenUdate(float factor)
    {
        Color value ;
        // Color.Lerp clamps its factor to 0–1, so an overshoot on the last frame still yields the
        // end colour.
        if (isReverse == true)
        {
            value = Color.Lerp(to, from, factor);
        }
        else
        {
            value = Color.Lerp(from, to, factor);
        }

        for (int i = 0; i < list.Length; i++)
        {
            ((RGBARectangle)list[i]).meshWrapper.Color = value;
        }
        
        
    }
    public override void OnStart()
    {
        // Components are gathered again on every start, so RGBARectangles added between runs are
        // picked up.
        list = Helper.GetComponents(gameObject, typeof(RGBARectangle));
    }
    #endregion
}
