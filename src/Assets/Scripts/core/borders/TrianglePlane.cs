/*
 * Holds three 3D vertices, which setPosition sets one at a time (tags 0 to 2; other tags are
 * ignored). checkCross asks LayerUtil.checkIntersect whether an origin and direction cross them.
 */
using UnityEngine;

public class TrianglePlane
{
    public Vector3 v0;
    public Vector3 v1;
    public Vector3 v2;
    /// <summary>
    /// Static, so every checkCross call on any instance overwrites it; read it right after the call
    /// that set it.
    /// </summary>
    public static Vector3 crossPoint;
    
    public bool isEnableOutCross = true;
    public TrianglePlane()
    {
        v0 = new Vector3();
        v1 = new Vector3();
        v2 = new Vector3();
    }

    public bool checkCross(Vector3 origPoint, Vector3 dir)
    {
        return LayerUtil.checkIntersect(origPoint, dir, v0, v1, v2, out crossPoint, this.isEnableOutCross);
    }

    public void setPosition(int tag, float x, float y, float z)
    {
        if (tag == 0)
        {
            v0.x = x;
            v0.y = y;
            v0.z = z;
        }
        else if (tag == 1)
        {
            v1.x = x;
            v1.y = y;
            v1.z = z;
        }
        else if (tag == 2)
        {
            v2.x = x;
            v2.y = y;
            v2.z = z;
        }
    }
}
