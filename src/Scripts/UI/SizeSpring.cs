/*
 * Drives a transform's x and y scale with an undamped spring. Spring.Update steps current toward
 * pivot at most once per 0.02 seconds of Time.time and then calls OnSpringUpdate. SizeSpring uses
 * that call to scale the size it saved in Begin, and Stop restores that size.
 */
using UnityEngine;

public class SizeSpring : Spring 
{
    private float backUp = 1;

    #region Spring Virtual Functions
    public override void OnSpringUpdate()
    {
        Vector3 v = transform.localScale;
        // Scale is current times the x scale saved in Begin, so current 1 keeps the original size;
        // z is always set to 1.
        v.Set(current * backUp, current * backUp, 1);
        transform.localScale = v;
    }
    #endregion
    public override void Begin()
    {
        if (isOn == false)
        {
            enabled = true;
            isOn = true;
            backUp = transform.localScale.x;
        }
    }
    public void Stop()
    {
        if (isOn == true)
        {
            isOn = false;
            Vector3 v = transform.localScale;
            v.Set(backUp, backUp, 1);
            transform.localScale = v;
            enabled = false;
        }
    }
}

public abstract class Spring  : MonoBehaviour
{
    public float k ;
    public float pivot ;
    protected float speed;
    public float current;
    private float lastTime;

    public bool isOn = false;  
    void Reset()
    {
        k = 0.04f;
        pivot = 0;
    }

    public abstract void Begin();
    public abstract void OnSpringUpdate();

    void Start()
    {
        // A negative k from the Inspector is made positive so the spring pulls toward pivot.
        k = Mathf.Abs(k);
        lastTime = Time.time;
        if (isOn == true)
            Begin();
    }
    void Update()
    {
        if (isOn == true && Time.time - lastTime > 0.02f)
        {
            // With no damping, current oscillates around pivot: k 0.04, pivot 0, current 1 and
            // speed 0 give current 0.96, then 0.8816.
            speed += k * (pivot - current);
            current += speed;
            OnSpringUpdate();
            lastTime = Time.time;
        }
    }
}
