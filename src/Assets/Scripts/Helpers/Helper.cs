/*
 * Static Unity helpers: hierarchy lookups by name or type that include inactive children and the
 * root itself, setters that move transforms or put a whole subtree on one layer, and per-frame
 * easing steps. Damp and Lerp share one rule: move (1 - k) of the remaining gap, but never less
 * than a minimum step, and snap to the target once it is within that minimum. The vector overloads
 * apply the rule to each axis on its own.
 */
using UnityEngine;
using System;

public class Helper
{
    public Helper()
    {
    }

    /// <summary>
    /// Returns the first GameObject, root included, whose name matches exactly, in the order Unity
    /// lists the Transforms; returns null when none matches.
    /// </summary>
    public static GameObject GetGameObject(GameObject root, string name)
    {
        Component[] elements;
        int i;
        elements = root.GetComponentsInChildren(typeof(Transform), true);

        for (i = 0; i < elements.Length; i++)
            if (((Transform)elements[i]).name == name)
                return ((Component)elements[i]).gameObject;

        return (GameObject)null;
    }

    /// <summary>
    /// Resolves the layer name once, then assigns that index to obj and to every object below it.
    /// </summary>
    public static void SetChildLayer(GameObject obj, string Layer)
    {
        int layer = LayerMask.NameToLayer(Layer);

        obj.layer = layer;

        int i;
        Component[] arr;
        // This array holds obj's own Transform as well as every descendant's, so obj is assigned a
        // second time here.
        arr = GetComponents(obj, typeof(Transform));
        for (i = 0; i < arr.Length; i++)
            arr[i].gameObject.layer = layer;
    }

    /// <summary>
    /// Checks root's own components before those in its hierarchy and returns the first whose
    /// GameObject has the given name; otherwise it logs an error and returns null.
    /// </summary>
    public static Component GetComponent(GameObject root, string name, Type type)
    {
        Component[] ts;
        int i;

        ts = root.GetComponents(type);

        for (i = 0; i < ts.Length; i++)
            if (ts[i].transform.name == name)
                return ts[i];

        // GetComponentsInChildren also returns root's components, so root is checked again here.
        ts = root.GetComponentsInChildren(type, true);
        for (i = 0; i < ts.Length; i++)
            if (ts[i].transform.name == name)
                return ts[i];

        Debug.LogError("no component under " + root.name + " with name:" + name);
        return null;
    }

    /// <summary>
    /// Succeeds only when exactly one T exists on root and its descendants; zero or several both
    /// log the count and return null.
    /// </summary>
    public static T GetComponent<T>(GameObject root) where T : Component
    {
        Component[] ts = root.GetComponentsInChildren(typeof(T), true);
        if (ts.Length == 1)
        {
            return ts[0] as T;
        }
        else
        {
            Debug.LogError("error num " + typeof(T) + " :" + ts.Length);
            return null;
        }
    }

    /// <summary>
    /// GetComponentsInChildren also returns root's own T, so those appear twice: one on root and
    /// one on a child give a 3-element array.
    /// </summary>
    public static T[] GetComponents<T>(GameObject root) where T : Component
    {
        Component[] ts = root.GetComponents(typeof(T));
        Component[] ts2 = root.GetComponentsInChildren(typeof(T), true);
        int length = ts.Length + ts2.Length;
        T[] ts_array = new T[length];
        for (int i = 0; i < ts.Length; i++)
        {
            ts_array[i] = ts[i] as T;
        }
        for (int i = 0; i < ts2.Length; i++)
        {
            ts_array[i + ts.Length] = ts2[i] as T;
        }
        return ts_array;
    }

    public static Component[] GetComponents(GameObject root, Type type)
    {
        Component[] ts = root.GetComponents(type);
        Component[] ts2 = root.GetComponentsInChildren(type, true);
        int length = ts.Length + ts2.Length;
        Component[] ts_array = new Component[length];
        for (int i = 0; i < ts.Length; i++)
        {
            ts_array[i] = ts[i];
        }
        for (int i = 0; i < ts2.Length; i++)
        {
            ts_array[i + ts.Length] = ts2[i];
        }
        return ts_array;
    }

    /// <summary>
    /// Sets local x and y and keeps the current local z.
    /// </summary>
    public static void MoveNodeTo(GameObject obj, float x, float y)
    {
        Vector3 v;
        v = obj.transform.localPosition;
        v.Set(x, y, v.z);
        obj.transform.localPosition = v;
    }

    public static void MoveNodeTo(GameObject obj, float x, float y, float z)
    {
        Vector3 v;
        v = obj.transform.localPosition;
        v.Set(x, y, z);
        obj.transform.localPosition = v;
    }

    /// <summary>
    /// Offsets the world position by half the scaled width to the right and half the scaled height
    /// down: width 100, lossyScale.x 2 and x 10 give a centre x of 110.
    /// </summary>
    public static void MoveSpriteTLTo(Sprite obj, float x, float y, float z)
    {
        Vector3 v;
        Vector3 v0;
        v = obj.transform.position;
        v0 = obj.transform.lossyScale;

        float objX = obj.meshWrapper.width * v0.x / 2 + x;
        float objY = y - obj.meshWrapper.height * v0.y / 2;
        v.Set(objX, objY, z);
        obj.transform.position = v;

    }

    /// <summary>
    /// Moves by a local offset; z is left unchanged.
    /// </summary>
    public static void MoveNode(GameObject obj, float dx, float dy)
    {
        Vector3 v = obj.transform.localPosition;
        v.Set(v.x + dx, v.y + dy, v.z);
        obj.transform.localPosition = v;
    }

    /// <summary>
    /// Gives the world-space offset from Camera2D.instance's transform, so that instance has to
    /// exist.
    /// </summary>
    public static Vector3 localPosition(Transform transform1)
    {
        return transform1.position - Camera2D.instance.transform.position;
    }


    /// <summary>
    /// Zero maps to -1; the easing methods call this only when the gap is at least a positive
    /// minimum, so it never sees zero there.
    /// </summary>
    public static int COne(float valu1)
    {
        if (valu1 > 0)
        {
            return 1;
        }
        else
        {
            return -1;
        }

    }

    /// <summary>
    /// Example with from 0, to 10 and minDamp 2: k 0.5 gives 5. k 0.9 gives a step of 1, below the
    /// minimum, so the result is 2. From 9.5 the gap 0.5 is under 2, so it snaps to 10.
    /// </summary>
    public static float Damp(float from, float to, float k, float minDamp)
    {
        float value = (1 - k) * (to - from);
        if (Mathf.Abs(value) < minDamp)
        {
            // Snapping keeps the minimum step from overshooting a target closer than minDamp.
            if (Mathf.Abs(to - from) < minDamp)
            {
                return to;
            }
            else
            {
                return from + COne(to - from) * minDamp;
            }
        }
        else
        {
            return from + value;
        }
    }


    /// <summary>
    /// from and to are passed by value, so the same vector can also be passed as outValue.
    /// </summary>
    public static void Damp(Vector3 from, Vector3 to, ref Vector3 outValue, float k, float minDamp)
    {
        Vector3 value = (1 - k) * (to - from);
        if (Mathf.Abs(value.x) < minDamp)
        {
            if (Mathf.Abs(to.x - from.x) < minDamp)
            {
                outValue.x = to.x;
            }
            else
            {
                outValue.x = from.x + COne(to.x - from.x) * minDamp;
            }
        }
        else
        {
            outValue.x = from.x + value.x;
        }

        if (Mathf.Abs(value.y) < minDamp)
        {
            if (Mathf.Abs(to.y - from.y) < minDamp)
            {
                outValue.y = to.y;
            }
            else
            {
                outValue.y = from.y + COne(to.y - from.y) * minDamp;
            }
        }
        else
        {
            outValue.y = from.y + value.y;
        }

        if (Mathf.Abs(value.z) < minDamp)
        {
            if (Mathf.Abs(to.z - from.z) < minDamp)
            {
                outValue.z = to.z;
            }
            else
            {
                outValue.z = from.z + COne(to.z - from.z) * minDamp;
            }
        }
        else
        {
            outValue.z = from.z + value.z;
        }
    }

    /// <summary>
    /// Same arithmetic as Damp: t 0 jumps straight to the target, and t 1 gives a zero step, which
    /// then becomes the minimum step.
    /// </summary>
    public static float Lerp(float from, float to, float t, float minLerp)
    {
        float value = (1 - t) * (to - from);
        if (Mathf.Abs(value) < minLerp)
        {
            if (Mathf.Abs(to - from) < minLerp)
            {
                return to;
            }
            else
            {
                return from + COne(to - from) * minLerp;
            }
        }
        else
        {
            return from + value;
        }
    }

    /// <summary>
    /// x and y are eased independently, each with the float Lerp rule.
    /// </summary>
    public static void Lerp(Vector2 from, Vector2 to,ref Vector2 outV, float t, float minlerp)
    {
        float value = (1 - t) * (to.x - from.x);
        if (Mathf.Abs(value) < minlerp)
        {
            if (Mathf.Abs(to.x - from.x) < minlerp)
            {
                outV.x = to.x;
            }
            else
            {
                outV.x =from.x + COne(to.x - from.x) * minlerp;
            }
        }
        else
        {
            outV.x = from.x + value;
        }

        value = (1 - t) * (to.y - from.y);
        if (Mathf.Abs(value) < minlerp)
        {
            if (Mathf.Abs(to.y - from.y) < minlerp)
            {
                outV.y = to.y;
            }
            else
            {
                outV.y =  from.y + COne(to.y - from.y) * minlerp;
            }
        }
        else
        {
            outV.y = from.y + value;
        }
    }
}
