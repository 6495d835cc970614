/*
 * Maps a point on a 2000 by 1000 map onto area polygons to decide whether a hit shows an effect,
 * and with which material. Each subclass fills areas in init, which the base constructor calls,
 * building every HitArea from shared point tables: a polygon with flipped y for the containment
 * test and a world-space triangle. hit tests the areas in list order against the map point, then
 * passes the HitArea and screen-centred coordinates to ViewCamera. It leaves isShowHitEffect and
 * currentMatrialType for the caller to read. LayerUtil offers a ray–triangle intersection that
 * works through static scratch vectors.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class AbsMapBorder
{
    /// <summary>
    /// Only the first area whose polygon contains the point decides the result, so area order
    /// matters wherever polygons overlap. If no area matches, a message is logged and both fields
    /// keep their previous values.
    /// </summary>
    public void hit(float x, float y)
    {
        int count = this.areas.Count;
        // Centres the screen inside the 2000 by 1000 map. With a screen 1600 wide the offset is
        // 200, so map x 1000 becomes view x 800.
        float offsetX = (2000f - ViewCamera.instance.screenWidth) / 2f;
        float offsetY = (1000f - ViewCamera.instance.screenHeigth) / 2f;
        float viewX = x - offsetX;
        float viewY = y - offsetY;
        bool isInArea = false;
        for (int i = 0; i < count; i++)
        {
            HitArea hitArea = this.areas[i];
            // The polygon test uses the raw map coordinates; only the camera check gets the
            // shifted ones.
            if (hitArea.path.contain(x, y))
            {
                if (ViewCamera.instance.getHitPosition(hitArea, viewX, viewY))
                {
                    this.currentMatrialType = hitArea.materialType;
                    this.isShowHitEffect = true; 
                    isInArea = true;
                    break; 
                }
                else
                {
                    isInArea = true;
                    // The material is updated only when the effect is shown, so currentMatrialType
                    // can still hold an earlier hit's value.
                    this.isShowHitEffect = false;
                    break; 
                }
            }
        }
        if (!isInArea)
        {
            Debug.Log("hit failed");
        }
    }

    public abstract void init();

    public List<HitArea> areas;

    public bool isShowHitEffect;

    public int currentMatrialType;

    /// <summary>
    /// The height field initializer runs before the base constructor body, so the value is already
    /// set when init uses it.
    /// </summary>
    public int height = 1000;
     
    /// <summary>
    /// Calling the abstract init here runs the subclass init before the subclass constructor body.
    /// </summary>
    public AbsMapBorder()
    {
        this.init();
    }
}

/// <summary>
/// One hit region: a polygon for containment plus a triangle for the 3D check, and the material
/// reported on a hit.
/// </summary>
public class HitArea
{
    public HitArea(int[][] allPoint, int[] fieldIndex, int realHeight, float[][] realWorldPoint, int materialType)
    {
        this.path = new FPath();
        this.trianglePlane = new TrianglePlane();
        int count = fieldIndex.Length;
        int i = 0;
        while (i < count)
        {
            int pointIndex = fieldIndex[i];
            // Flips y against realHeight, so point (609,283) with height 1000 becomes (609,717) in
            // the path.
            this.path.Add(allPoint[pointIndex][0], realHeight - allPoint[pointIndex][1]);
            i++;
        }
        // Only the first three rows of realWorldPoint are read, and each row must hold x, y and z.
        for (int j = 0; j < 3; j++)
        {
            this.trianglePlane.setPosition(j, realWorldPoint[j][0], realWorldPoint[j][1], realWorldPoint[j][2]);
        }
        this.materialType = materialType;
    }

    public string toString()
    {
        return string.Empty;
    }

    public const int X = 0;

    public const int Y = 1;

    public const int Z = 2;

    public FPath path;

    public Vector3 p1;

    public Vector3 p2;

    public TrianglePlane trianglePlane;

    public int materialType;
}
 
/// <summary>
/// Ray–triangle intersection after Möller and Trumbore. The static vectors are scratch space, so
/// each call overwrites the previous call's values.
/// </summary>
public class LayerUtil
{
    public static void init()
    {
        LayerUtil.edge1 = default(Vector3);
        LayerUtil.edge2 = default(Vector3);
        LayerUtil.dirCrossEdge2 = default(Vector3);
        LayerUtil.origToV0 = default(Vector3);
        LayerUtil.origv0CrossEdge1 = default(Vector3);
    }

    /// <summary>
    /// Returns false when the ray is nearly parallel to the triangle's plane. Unless
    /// isEnableOutCross is true, it also returns false when the hit falls outside the triangle or
    /// within 0.001 of two of its edges. On success crossPoint is orig + dir * t.
    /// </summary>
    public static bool checkIntersect(Vector3 orig, Vector3 dir, Vector3 v0, Vector3 v1, Vector3 v2, out Vector3 crossPoint, bool isEnableOutCross)
    {
        crossPoint.x = 0f;
        crossPoint.y = 0f;
        crossPoint.z = 0f;
        LayerUtil.edge1.Set(v1.x, v1.y, v1.z);
        LayerUtil.edge1.x = LayerUtil.edge1.x - v0.x;
        LayerUtil.edge1.y = LayerUtil.edge1.y - v0.y;
        LayerUtil.edge1.z = LayerUtil.edge1.z - v0.z;
        LayerUtil.edge2.Set(v2.x, v2.y, v2.z);
        LayerUtil.edge2.x = LayerUtil.edge2.x - v0.x;
        LayerUtil.edge2.y = LayerUtil.edge2.y - v0.y;
        LayerUtil.edge2.z = LayerUtil.edge2.z - v0.z;
        LayerUtil.dirCrossEdge2 = Vector3.Cross(dir, LayerUtil.edge2);
        float det = Vector3.Dot(LayerUtil.edge1, LayerUtil.dirCrossEdge2);
        // For a negative determinant the origin-to-vertex vector is reversed and det is negated.
        // det is then positive, and the bounds below can use it directly.
        if (det > 0f)
        {
            LayerUtil.origToV0.Set(orig.x, orig.y, orig.z);
            LayerUtil.origToV0.x = LayerUtil.origToV0.x - v0.x;
            LayerUtil.origToV0.y = LayerUtil.origToV0.y - v0.y;
            LayerUtil.origToV0.z = LayerUtil.origToV0.z - v0.z;
        }
        else
        {
            LayerUtil.origToV0.Set(v0.x, v0.y, v0.z);
            LayerUtil.origToV0.x = LayerUtil.origToV0.x - orig.x;
            LayerUtil.origToV0.y = LayerUtil.origToV0.y - orig.y;
            LayerUtil.origToV0.z = LayerUtil.origToV0.z - orig.z;
            det = -det;
        }
        if (det < 0.001f)
        {
            return false;
        }
        // u and v are barycentric coordinates scaled by det, so "inside" means u >= 0.001, v >=
        // 0.001 and u + v <= det.
        float u = Vector3.Dot(LayerUtil.origToV0, LayerUtil.dirCrossEdge2);
        if (!isEnableOutCross && (u < 0.001f || u > det))
        {
            return false;
        }
        LayerUtil.origv0CrossEdge1 = Vector3.Cross(LayerUtil.origToV0, LayerUtil.edge1);
        float v = Vector3.Dot(dir, LayerUtil.origv0CrossEdge1);
        if (!isEnableOutCross && (v < 0.001f || u + v > det))
        {
            return false;
        }
        // This is t scaled by det; multiplying by invDet recovers the distance along dir.
        float d = Vector3.Dot(LayerUtil.edge2, LayerUtil.origv0CrossEdge1);
        float invDet = 1f / det;
        d *= invDet;
        LayerUtil.edge1.Set(dir.x, dir.y, dir.z);
        LayerUtil.edge1.x = LayerUtil.edge1.x * d;
        LayerUtil.edge1.y = LayerUtil.edge1.y * d;
        LayerUtil.edge1.z = LayerUtil.edge1.z * d;
        LayerUtil.edge1.x = LayerUtil.edge1.x + orig.x;
        LayerUtil.edge1.y = LayerUtil.edge1.y + orig.y;
        LayerUtil.edge1.z = LayerUtil.edge1.z + orig.z;
        crossPoint.x = LayerUtil.edge1.x;
        crossPoint.y = LayerUtil.edge1.y;
        crossPoint.z = LayerUtil.edge1.z;
        return true;
    }

    public const float E = 0.001f;

    public static Vector3 edge1;

    public static Vector3 edge2;

    public static Vector3 dirCrossEdge2;

    public static Vector3 origToV0;

    public static Vector3 origv0CrossEdge1;
}

/// <summary>
/// The hit areas for one map. Row i of fields, realWorldPoints and materialType together describe
/// area i, and fields holds indices into allPoints.
/// </summary>
public class MapBorderHalo : AbsMapBorder
{
    public MapBorderHalo()
    {
    }

    public override void init()
    {
        // Corner points in map pixels with y measured downward, where new int[2] is (0,0). HitArea
        // flips them against height.
        this.allPoints = new int[][]
        {
            new int[]
            {
                0,
                1000
            },
            new int[]
            {
                0,
                665
            },
            new int[]
            {
                0,
                335
            },
            new int[2],
            new int[]
            {
                609,
                283
            },
            new int[]
            {
                703,
                504
            },
            new int[]
            {
                967,
                465
            },
            new int[]
            {
                1221,
                489
            },
            new int[]
            {
                1445,
                515
            },
            new int[]
            {
                2000,
                587
            },
            new int[]
            {
                2000,
                1000
            },
            new int[]
            {
                2000,
                0
            }
        };
        this.materialType = new int[]
        {
            1,
            0,
            0
        };
        this.fields = new int[][]
        {
            new int[]
            {
                0,
                1,
                3,
                5,
                6,
                7,
                8,
                9,
                10
            },
            new int[]
            {
                3,
                5,
                4
            },
            new int[]
            {
                1,
                2,
                11,
                9,
                8,
                7,
                6,
                5,
                4,
                3
            }
        };
        // Triangles for the three areas: area 0 lies in the plane y = 0, area 1 in z = 15.6 and
        // area 2 in z = 200. new float[3] is the origin.
        this.realWorldPoints = new float[][][]
        {
            new float[][]
            {
                new float[3],
                new float[]
                {
                    100f,
                    0f,
                    0f
                },
                new float[]
                {
                    0f,
                    0f,
                    100f
                }
            },
            new float[][]
            {
                new float[]
                {
                    -3.8f,
                    0f,
                    15.6f
                },
                new float[]
                {
                    -5f,
                    0f,
                    15.6f
                },
                new float[]
                {
                    -3.8f,
                    1f,
                    15.6f
                }
            },
            new float[][]
            {
                new float[]
                {
                    0f,
                    0f,
                    200f
                },
                new float[]
                {
                    2f,
                    0f,
                    200f
                },
                new float[]
                {
                    0f,
                    2f,
                    200f
                }
            }
        };
        this.areas = new List<HitArea>();
        // The loop runs over fields, so materialType and realWorldPoints need at least as many
        // entries as fields has.
        int fieldCount = this.fields.Length;
        for (int i = 0; i < fieldCount; i++)
        {
            HitArea item = new HitArea(this.allPoints, this.fields[i], this.height, this.realWorldPoints[i], this.materialType[i]);
            this.areas.Add(item);
        }
    }

    public int[][] allPoints;

    public int[][] fields;

    public float[][][] realWorldPoints;

    public int[] materialType;
}

/// <summary>
/// Another map's hit areas, laid out like MapBorderHalo: row i of each array describes area i.
/// </summary>
public class MapBorderHost : AbsMapBorder
{
    public MapBorderHost()
    {
    }

    public override void init()
    {
        this.allPoints = new int[][]
        {
            new int[]
            {
                0,
                1000
            },
            new int[]
            {
                0,
                795
            },
            new int[2],
            new int[]
            {
                2000,
                0
            },
            new int[]
            {
                2000,
                800
            },
            new int[]
            {
                2000,
                1000
            },
            new int[]
            {
                805,
                483
            },
            new int[]
            {
                711,
                457
            },
            new int[]
            {
                829,
                439
            },
            new int[]
            {
                1000,
                433
            },
            new int[]
            {
                1150,
                435
            },
            new int[]
            {
                1290,
                453
            },
            new int[]
            {
                1225,
                457
            }
        };
        this.materialType = new int[]
        {
            1,
            0,
            1
        };
        // Area 2 is the inner polygon through points 6 to 12, and areas 0 and 1 share its upper
        // edge.
        this.fields = new int[][]
        {
            new int[]
            {
                0,
                1,
                6,
                12,
                4,
                5
            },
            new int[]
            {
                1,
                2,
                3,
                4,
                12,
                11,
                10,
                9,
                8,
                7,
                6
            },
            new int[]
            {
                6,
                7,
                8,
                9,
                10,
                11,
                12
            }
        };
        // Area 0 lies in the plane y = 0, area 1 in z = 200 and area 2 in z = 37.
        this.realWorldPoints = new float[][][]
        {
            new float[][]
            {
                new float[3],
                new float[]
                {
                    100f,
                    0f,
                    0f
                },
                new float[]
                {
                    0f,
                    0f,
                    100f
                }
            },
            new float[][]
            {
                new float[]
                {
                    0f,
                    0f,
                    200f
                },
                new float[]
                {
                    1f,
                    0f,
                    200f
                },
                new float[]
                {
                    0f,
                    1f,
                    200f
                }
            },
            new float[][]
            {
                new float[]
                {
                    0f,
                    0f,
                    37f
                },
                new float[]
                {
                    1f,
                    0f,
                    37f
                },
                new float[]
                {
                    0f,
                    1f,
                    37f
                }
            }
        };
        this.areas = new List<HitArea>();
        int fieldCount = this.fields.Length;
        for (int i = 0; i < fieldCount; i++)
        {
            HitArea item = new HitArea(this.allPoints, this.fields[i], this.height, this.realWorldPoints[i], this.materialType[i]);
            this.areas.Add(item);
        }
    }

    public int[][] allPoints;

    public int[][] fields;

    public float[][][] realWorldPoints;

    public int[] materialType;
}
