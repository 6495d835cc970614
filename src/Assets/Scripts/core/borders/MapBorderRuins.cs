/*
 * Builds the ruins map's six collision regions from a 14-point 2D table. Each index list is paired
 * with three 3D points and a material number to create one HitArea.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapBorderRuins : AbsMapBorder
{
    public int[][] allPoints;
    public int[][] fields;
    public float[][][] realWorldPoints;
    public int[] materialType;

    public MapBorderRuins()
    {
    }

    public override void init()
    {
        // Index 13, (2000,1000), sits at the end of the table so that field 0 can close its
        // outline at the bottom right corner; label 9 counts from one and marks index 8.
        this.allPoints = new int[][] { new int[]{0,1000},
new int[]{0,800},
new int[]{927,435},
new int[]{1099,443},
new int[]{1317,534},
new int[]{2000,800},
new int[]{2000,333},
new int[]{1127,303},
new int[]{947,251},//9
new int[] { 0, 0 },
new int[]{791,0},
new int[]{1251,145},
new int[] { 2000, 0 }, new int[] { 2000, 1000 } };
        this.materialType = new int[] { 1, 0, 0, 0, 0, 0};
        // Field 2 is a triangle of only three points: (1317,534), (2000,800) and (2000,333).
        fields = new int[][] { new int[] {0,1,2,3,4,5,13},
        new int[]{ 1,2,8,10,9 },
        new int[] {4,5,6},
        new int[] {3,4,11,7},
        new int[] {4,6,12,10,8,7,11},
        new int[]{2,3,7,8}
        };
        // Field 1 lies in the plane x -2.4, and fields 4 and 5 both sit at z -300.
        realWorldPoints = new float[][][] { new float[][] { new float[] { 0, 0, 0 }, new float[] { 100, 0, 0 }, new float[] { 0, 0, 100 } }
            , new float[][] { new float[] { -2.4f, 0, -6.2f }, new float[] { -2.4f, 0, -4.9f }, new float[] { -2.4f, 1, -4.9f } }
            , new float[][] { new float[] { 2.4f, 0, -6.2f }, new float[] { -2.4f, 0, -5.9f }, new float[] { -2.4f, 1, -5.9f } }
            , new float[][] { new float[] { 2.6f, 0, -12.2f }, new float[] { -2.4f, 0, -12.9f }, new float[] { -2.4f, 1, -12.9f} }
            , new float[][] { new float[] { 0, 0, -300 }, new float[] { 100, 0, -300 }, new float[] { 0, 100, -300 } }
            , new float[][] { new float[] { 0, 0, -300 }, new float[] { 100, 0, -300 }, new float[] { 0, 100, -300 } } };
        areas = new List<HitArea>();
        for (int a = fields.Length, i = 0; i < a; i++)
        {
            HitArea area = new HitArea(this.allPoints, fields[i], this.height, realWorldPoints[i],materialType[i]);
            areas.Add(area);
        }
    }
}
