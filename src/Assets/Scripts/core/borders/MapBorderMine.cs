/*
 * Describes the mine map's collision regions as data. A table of 2D points lies within a 2000 by
 * 1000 range, and five index lists each pick outline points from it. Each list is paired with
 * three 3D points and a material number. init builds these tables and wraps each list in a
 * HitArea, so realWorldPoints and materialType need at least as many entries as fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapBorderMine : AbsMapBorder
{
    public int[][] allPoints;
    public int[][] fields;
    public float[][][] realWorldPoints;
    public int[] materialType;

    public MapBorderMine()
    {
    }

    public override void init()
    {
        // Indices 21 and 22 are the corners (0,0) and (2000,0), and only field 3 uses them.
        allPoints = new int[][] { new int[]{0,1000}, new int[]{0,800},new int[]{85,740}, new int[]{281,539}
, new int[]{0,361}, new int[]{317,393}, new int[]{600,387}, new int[]{617,493}, new int[]{800,480}, new int[]{1000,500}
, new int[]{1117,507}, new int[]{1360,537}, new int[]{1550,575}, new int[]{2000,600}, new int[]{2000,1000},
new int[]{1500,461},new int[]{1143,285},new int[] { 1031, 267 }, new int[] { 853, 277 }, new int[] { 969, 351 }, new int[] { 700,400 },new int[] { 0, 0 }, new int[] { 2000, 0 } };
        this.materialType = new int[] { 1, 0, 0, 0, 0 };
        fields = new int[][] { new int[]{0,1,2,3,7,8,9,10,11,12,13,14},
            new int[]{0,1,2,3,7,20,6,5,4},
            new int[]{8,9,10,11,12,13,15,16,19},
            new int[]{4,5,6,20,18,17,19,16,15,13,22,21},
            new int[]{7,8,19,17,18,20}};
        // All of field 0's points have y 0, which makes it a level plane; fields 1 and 4 lie at z
        // -30, field 2 at -32 and field 3 at -40.
        realWorldPoints = new float[][][] { new float[][] { new float[] { 0, 0, 0 }, new float[] { 100, 0, 0 }, new float[] { 0, 0, 100 } }
            , new float[][] { new float[] { -13, 0, -30 }, new float[] { -14, 0, -30 }, new float[] { -13, 1, -30 } }
            , new float[][] { new float[] { -17, 0, -32 }, new float[] { -16, 0, -32 }, new float[] { -17, 1, -32 } }
            , new float[][] { new float[] { 2, 0, -40 }, new float[] { 3, 0, -40 }, new float[] { 2, 1, -40 } }
            , new float[][] { new float[] { 0, 0, -30 }, new float[] { -17, 0, -30 }, new float[] { -17, 1, -30 } } };
        areas = new List<HitArea>();
        for (int a = fields.Length, i = 0; i < a; i++) {
            HitArea area = new HitArea(this.allPoints, fields[i], this.height, realWorldPoints[i],materialType[i]);
            areas.Add(area);
        }
    }
}
