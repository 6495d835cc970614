/*
 * Builds the road map's four collision regions from a 12-point 2D table. Each index list is
 * matched by position with three 3D points and a material number and turned into one HitArea.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapBorderRoad : AbsMapBorder
{
    public int[][] allPoints;
    public int[][] fields;
    public float[][][] realWorldPoints;
    public int[] materialType;

    public MapBorderRoad()
    {
    }

    public override void init()
    {
        this.allPoints = new int[][] { new int[] { 0, 1000 }, new int[] { 0, 733 }, new int[] { 0, 215 }, new int[] { 893, 461 }, new int[] { 1121, 451 },
        new int[] { 2000, 680 }, new int[] { 2000, 1000 }, new int[] { 761, 375 }, new int[] { 1163, 371 }, new int[] { 2000, 195 }, new int[] { 0, 0 }, new int[] { 2000, 0 } };
        this.materialType = new int[] { 1, 0, 0, 0 };
        // Fields 1 and 3 are the left and right strips between the lower and upper point rows;
        // field 2 joins the middle band to the top corners (2000,0) and (0,0).
        fields = new int[][] { new int[]{0,1,3,4,5,6}, 
        new int[]{1,3,7,2}, 
        new int[]{2,7,3,4,8,9,11,10},
        new int[]{4,5,9,8}};
        // Field 0 is level at y 0, field 1 lies in the plane x -2 and field 3 in x 2, mirroring
        // each other, and field 2 stands at z -30.
        realWorldPoints = new float[][][] { new float[][] { new float[] { -1, 0, 0 }, new float[] { 1, 0, 0 }, new float[] { 0, 0, -100 } }
            , new float[][] { new float[] { -2, 0, -6 }, new float[] { -2, 1, -8 }, new float[] { -2, 0, -10 } }
            , new float[][] { new float[] { 0, 0, -30 }, new float[] { 1, 1, -30 }, new float[] { -1, 0, -30 } }
            , new float[][] { new float[] { 2, 0, -6 }, new float[] { 2, 1, -8 }, new float[] { 2, 0, -10 } } };
        areas = new List<HitArea>();
        for (int a = fields.Length, i = 0; i < a; i++)
        {
            HitArea area = new HitArea(this.allPoints, fields[i], this.height, realWorldPoints[i],materialType[i]);
            areas.Add(area);
        }
    }
}
