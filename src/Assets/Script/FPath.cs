/*
 * Stores a polygon as an ordered list of pooled Vector2 points and offers geometry helpers built
 * on Line, which holds each segment as A x + B y + C = 0. Containment casts a horizontal ray
 * leftwards from the query point and counts edge crossings, and dividePolygonToTrangiles clips
 * ears off a polygon, writing three vertex indices per triangle. The static helpers share the
 * scratch fields _tempPointList, _checkLine, _crossPoint and _tempLine, so pointIsInTrangle and
 * pointIsInPolygon overwrite each other's state and must not run at the same time. All comparisons
 * use the tolerance e.
 */
using UnityEngine;
using Lantevan.Base;
using System.Collections.Generic;
/**
 * 多边形类
 */
public class FPath
{

    /// <summary>
    /// Tolerance for treating coordinates, distances and determinants as equal or zero.
    /// </summary>
    public const float e = 0.001f;

    private Pool<Vector2> _pointPool = new Pool<Vector2>(() =>
    {
        return new Vector2();
    });

    /** 顶点集 */
    private List<Vector2> _pointList = new List<Vector2>();

    /** 构造函数 */
    public FPath()
    {
    }

    private static List<Vector2> _tempPointList = new List<Vector2>();
    private static Line _checkLine = new Line();
    private static Vector2 _crossPoint = new Vector2();
    private static Line _tempLine = new Line();

    public void Debug1()
    {
        Debug.Log("FPATH---->");
        var length = _pointList.Count;
        for (int i = 0; i < length; i++)
        {
            Debug.Log("(" + _pointList[i].x + "," + _pointList[i].y + ")");
        }
    }

    /** 获得某下标的点
     * @param idnex 下标
     * @return 该下标点
     */
    public Vector2 Get(int idnex)
    {
        return _pointList[idnex];
    }

    /** 获得多边形点的个数
     * @return 多边形点的个数 
     */
    public int Length()
    {
        return _pointList.Count;
    }

    /** 添加点
     * @param point 任意点
     */
    public void Add(Vector2 point)
    {
        Add(point.x, point.y);
    }

    public void Remove(Vector2 point)
    {
        // List.Remove matches by value, so when coordinates repeat, the first equal point is the
        // one removed.
        if (_pointList.Remove(point))
        {
            _pointPool.FreeElement(point);
        }
    }

    /** 添加点
     * @param x x坐标
     * @param y y坐标
     */
    public void Add(float x, float y)
    {
        var point = _pointPool.GetFreeElement();
        point.Set(x, y);
        _pointList.Add(point);
    }

    public void Clear()
    {
        _pointPool.FreeAll();
        _pointList.Clear();
    }

    /** 检查是否是空点集
     * @return true为空集，false反之
     */
    public bool isEmpty()
    {
        return _pointList.Count == 0;
    }
    /** 检查是否包含某点
     * @param x x坐标
     * @param y y坐标
     */
    public bool contain(float x, float y)
    {
        return pointIsInPolygon(x, y, _pointList);
    }

    public static float calS(Vector2 p1, Vector2 p2, Vector2 p3)
    {
        // Trapezoid-rule signed area, positive for clockwise order in a y-up frame; for example,
        // (0,0),(0,1),(1,0) gives (0 + 1 - 0) / 2 = 0.5.
        return ((p2.x - p1.x) * (p1.y + p2.y) + (p3.x - p2.x) * (p3.y + p2.y) + (p1.x - p3.x) * (p1.y + p3.y)) / 2;
    }

    public static bool pointIsInTrangle(float x, float y, Vector2 p1, Vector2 p2, Vector2 p3)
    {
        _tempPointList.Clear();
        _tempPointList.Add(p1);
        _tempPointList.Add(p2);
        _tempPointList.Add(p3);
        return pointIsInPolygon(x,y,_tempPointList);
    }

    /// <summary>
    /// Triangulates by ear clipping. indices holds one mesh index per path point in the same order,
    /// and each triangle found writes three of them into resultIndices from offset on. Both path
    /// and indices then lose the ear's middle point, and the call recurses with offset + 3, so n
    /// points fill up to (n - 2) * 3 slots; a square gives 6. Recursion stops when fewer than three
    /// points remain or when no ear is found.
    /// </summary>
    public void dividePolygonToTrangiles(FPath path,List<short> indices ,short[] resultIndices,int offset)
    {
        if (path.Length() < 3)
        {
            return;
        }
       
        int num = path.Length();
        for (int i = 0; i < num; i++)
        {

            Vector2 p1 = path.Get(i);
            Vector2 p2 = path.Get((i+1)%num);
            Vector2 p3 = path.Get((i + 2) % num);

            bool canSplit = true;

            // Only triples with positive calS count as ears, so the path must be wound clockwise
            // in a y-up frame.
            if (calS(p1, p2, p3) > 0)
            {

                if (num == 3)
                    canSplit = true;
                else
                    for (int j = i + 3; j < i + num; j++)
                    {
                       
                        var point = path.Get(j % num);
                        if (pointIsInTrangle(point.x, point.y, p1, p2, p3))
                        {
                            canSplit = false;
                            break;
                        }
                    }
            }
            else
            {
                Debug.Log("S<0");
                canSplit = false;
                
            }

            if (canSplit)
            {
              
                resultIndices[offset] = indices[i];
                resultIndices[offset+1] = indices[(i+1) % num];
                 resultIndices[offset+2] =indices[(i + 2) % num];

                 path.Remove(p2);
                 indices.RemoveAt((i + 1) % num);

                 dividePolygonToTrangiles(path, indices, resultIndices, offset + 3);
                // The loop stops after the first ear, since path and indices have changed under
                // it.
                break;
            }
        }

        
    }

    /// <summary>
    /// Intersects two segments. The lines count as parallel when a1*b2 - a2*b1 is small relative to
    /// |a2*b2|. Otherwise Cramer's rule puts the intersection of the infinite lines in crossPoint,
    /// and the result is true only if each segment's endpoints lie on opposite sides of, or on, the
    /// other segment's line.
    /// </summary>
    public static bool cross(Line line1, Line line2, out Vector2 crossPoint)
    {
        var a1 = line1.A;
        var a2 = line2.A;
        var b1 = line1.B;
        var b2 = line2.B;
        var c1 = line1.C;
        var c2 = line2.C;
        crossPoint.x = 0;
        crossPoint.y = 0;
        if (Mathf.Abs(a1 * b2 - a2 * b1) < Mathf.Abs(a2 * b2) * e)
        {
            return false;
        }
        var x = (c2 * b1 - c1 * b2) / (a1 * b2 - a2 * b1);
        var y = (- c1 * a2 + c2 * a1) / (b1 * a2 - b2 * a1);
        var x1 = line1.getPoint1().x;
        var y1 = line1.getPoint1().y;
        var x2 = line1.getPoint2().x;
        var y2 = line1.getPoint2().y;
        var x3 = line2.getPoint1().x;
        var y3 = line2.getPoint1().y;
        var x4 = line2.getPoint2().x;
        var y4 = line2.getPoint2().y;
        crossPoint.x = x;
        crossPoint.y = y;
        // These are signed distances of each endpoint from the other line; a sign product of at
        // most 0 means the endpoints straddle or touch it.
        int signA = signum((a1 * x3 + b1 * y3 + c1) / Mathf.Sqrt(a1 * a1 + b1 * b1));
        int signB = signum((a1 * x4 + b1 * y4 + c1) / Mathf.Sqrt(a1 * a1 + b1 * b1));
        int signC = signum((a2 * x1 + b2 * y1 + c2) / Mathf.Sqrt(a2 * a2 + b2 * b2));
        int signD = signum((a2 * x2 + b2 * y2 + c2) / Mathf.Sqrt(a2 * a2 + b2 * b2));
        if (signA * signB <= 0 && signC * signD <= 0)
        {
            return true;
        }
        return false;
    }

    public static int signum(float f)
    {
        // Values within e of zero count as 0.
        if (Mathf.Abs(f) < e)
        {
            return 0;
        }
        if (f > 0)
        {
            return 1;
        }
        return -1;
    }
     
    public static bool pointIsInPolygon(float x, float y, List<Vector2> pList)
    {
        // The ray runs from the query point to x = -10000 at the same y, so the polygon must lie
        // to the right of that x.
        _checkLine.Set(x, y, -10000, y);
        _crossPoint.Set(0, 0);
        int intersectionNumber = 0;
        var length = pList.Count;
        for (int i = 0; i < pList.Count; i++)
        {
            _tempLine.Set(pList[i], pList[(i + 1) % length]);
            // Horizontal edges, where A = y2 - y1 is near 0, are skipped.
            if (Mathf.Abs(_tempLine.A) < e)
            {
                continue;
            }
            if (cross(_checkLine, _tempLine, out _crossPoint))
            {
                // A hit on a vertex counts only when that vertex is the edge's upper end. Where
                // the boundary passes through the ray's height, the shared vertex counts once; at
                // a peak it counts twice and at a valley not at all, so the parity stays right.
                if (equal(_tempLine.getPoint1(), _crossPoint))
                {
                    if (_tempLine.getPoint1().y > _tempLine.getPoint2().y)
                    {
                        intersectionNumber++;
                    }
                }
                else if (equal(_tempLine.getPoint2(), _crossPoint))
                {
                    if (_tempLine.getPoint2().y > _tempLine.getPoint1().y)
                    {
                        intersectionNumber++;
                    }
                }
                else
                {
                    intersectionNumber++;
                }
            }
        }
        // An odd number of crossings means the point is inside.
        if (intersectionNumber % 2 == 1)
        {
            return true;
        }
        return false;
    }

    /** 检查两点是否在一个点上
     * @param point1 点1
     * @param point2 点2
     * @return true是同一点，false反之
     */
    public static bool equal(Vector2 point1, Vector2 point2)
    {

        return Mathf.Abs(point1.x - point2.x) < e && Mathf.Abs(point1.y - point2.y) < e;
    }

    public void debug()
    {
        Debug.Log("path");
        for (int i = 0; i < Length(); i++)
        {
            Debug.Log(Get(i).x + ":" + Get(i).y);
        }
    }
}
