/*
 * Shakes the background camera on fixed 0.04-second ticks of real time, so the shake ignores time
 * scale. A shake call picks a mode: random offsets for a number of ticks, a fixed offset table
 * played once or looped, or endless random offsets. Each tick stores the new offset in dx and dy
 * and moves the camera only by its change from the last one. stopShake then subtracts the current
 * offset, returning the camera to where it started.
 */
using System;
using UnityEngine;

public class Shaker : IgnoreTimeScale
{
    public const int SHAKE_MODE_TIMED = 0;
    public const int SHAKE_MODE_ARRAY_END = 1;
    public const int SHAKE_MODE_ARRAY_LOOP = 2;
    public const int SHAKE_MODE_NORMAL = 3;

    public const int DX = 0;
    public const int DY = 1;

    public bool isShake;
    public bool isArrayShake = false;

    private float dx = 0;
    private float dy = 0;

    public float baseX = 1;
    public float baseY = 2;

    public float addedX = 2f;
    public float addedY = 4f;

    public int shakeMode;

    public int counter;

    public int modeTime;

    public int[][] modeArray;

    /// <summary>
    /// Offset tables of {x, y} pairs, one pair per tick, scaled by factor; explosionShake swings
    /// sideways with shrinking amplitude.
    /// </summary>
    public int[][] explosionShake = new[] { new[] { 16, 0 }, new[] { -16, 0 }, new[] { 8, 0 }, new[] { -8, 0 }, new[] { 4, 0 }, new[] { -4, 0 }, new[] { 2, 0 }, new[] { -2, 0 }, new[] { 2, 0 }, new[] { -2, 0 } };
    public int[][] GrenadeShake = new[] { new[] { 8, 2 }, new[] { 1, -3 }, new[] { -4, 5 }, new[] { -2, 1 }, new[] { 1, -3 }, new[] { -2, 1 }, new[] { -1, 2 }, new[] { 1, -1 }, new[] { 2, 1 }, new[] { -2, 2 } };
    public Vector3 orig;

    public Vector3 delta = new Vector3();

    /// <summary>
    /// Scales table and random offsets; after Start it is 3, so the first explosion step is 16 * 3
    /// = 48 units.
    /// </summary>
    private float factor = 1;

    private float deltaTime;
    public void Start()
    {
        factor = 3;
    }

    public void shake(int time)
    {
        shake(SHAKE_MODE_TIMED, time, null);
    }

    public void shakeEnemyExplosion()
    {
        shake(SHAKE_MODE_ARRAY_END, 0, explosionShake);
    }

    public void shakeGrenadeExplosion()
    {
        shake(SHAKE_MODE_ARRAY_END, 0, GrenadeShake);
    }

    public void shake(int mode, int time, int[][] array)
    {
        isShake = true;
        counter = 0;
        shakeMode = mode;
        switch (mode)
        {
            case SHAKE_MODE_TIMED:
                modeTime = time;
                break;
            case SHAKE_MODE_ARRAY_END:
            case SHAKE_MODE_ARRAY_LOOP:
                modeArray = array;
                break;
            case SHAKE_MODE_NORMAL:
                break;
        }
    }

    void Update()
    {   
        UpdateRealTimeDelta();
        deltaTime += realTimeDelta;

        // Leftover time carries over, but at most one tick runs per Update even after a long
        // frame.
        if (deltaTime > 0.04f)
        {
            deltaTime -= 0.04f;
            if (isShake)
            {
                switch (shakeMode)
                {
                    case SHAKE_MODE_TIMED:
                        updateModeTimed();
                        break;
                    case SHAKE_MODE_ARRAY_LOOP:
                        updateModeArrayLoop();
                        break;
                    case SHAKE_MODE_ARRAY_END:
                        updateModeArrayEnd();
                        break;
                    case SHAKE_MODE_NORMAL:
                        updateModeNormal();
                        break;
                }
            }
        }
    }

    public void updateModeNormal()
    {
        float lastDx = dx;
        float lastDy = dy;
        if (isArrayShake)
        {

        }
        else
        {
            dx = getShakeDes(baseX, addedX);
            dy = getShakeDes(baseY, addedY);
        }
        // Applying only the difference leaves the camera's own position untouched underneath the
        // shake.
        delta.x = dx - lastDx;
        delta.y = dy - lastDy;
        SetScreenPosition();
    }

    public void updateModeTimed()
    {
        // Runs modeTime random ticks, and the tick after that restores the camera; a time of 0
        // stops on the first tick.
        if (counter >= modeTime)
        {
            stopShake();
            counter = 0;
            return;
        }
        else
        {
            updateModeNormal();
            counter++;
        }
    }

    public void updateModeArrayEnd()
    {
        // After the last table entry, one more tick is spent calling stopShake.
        if (counter < modeArray.Length)
        {
            float lastDx = dx;
            float lastDy = dy;
            dx = modeArray[counter][0] * factor;
            dy = modeArray[counter][1] * factor;
            delta.x = dx - lastDx;
            delta.y = dy - lastDy;
            SetScreenPosition();
            counter++;
        }
        else
        {
            stopShake();
        }
    }

    public void updateModeArrayLoop()
    {
        float lastDx = dx;
        float lastDy = dy;
        dx = modeArray[counter][0] * factor;
        dy = modeArray[counter][1] * factor;
        delta.x = dx - lastDx;
        delta.y = dy - lastDy;
        SetScreenPosition();
        counter++;
        // The loop never ends by itself; it runs until stopShake or another shake call.
        if (counter >= modeArray.Length)
        {
            counter = 0;
        }
    }

    public void SetScreenPosition()
    {
        Vector3 pos = InGameRoot.instance.bgCamera.transform.localPosition;
        pos += delta;
        InGameRoot.instance.bgCamera.transform.localPosition = pos;
    }

    public void stopShake()
    {
        delta.x = -dx;
        delta.y = -dy;
        SetScreenPosition();
        dx = 0;
        dy = 0;
        counter = 0;
        isShake = false;
    }

    public float getShakeDes(float base1, float added)
    {
        // t lies in [-factor, factor], and its sign picks the direction. With factor 3, t = 0.5
        // gives 1.5 * 4 + 2 = 8 for dy, and t = -0.5 gives -8. So the magnitude is never below
        // base1.
        float t = (1 - UnityEngine.Random.Range(0f, 2f)) * factor;
        if (t < 0)
        {
            return t * added - base1;
        }
        else
        {
            return t * added + base1;
        }
    }
}
