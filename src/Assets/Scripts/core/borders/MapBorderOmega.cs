/*
 * Defines the omega map's four collision regions from a 13-point 2D table. Each index list is
 * paired with three 3D points and a material number and then wrapped in a HitArea.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapBorderOmega : AbsMapBorder
{
    public int[][] allPoints;
    public int[][] fields;
    public float[][][] realWorldPoints;
    public int[] materialType;

    public MapBorderOmega()
    {
    }

    public override void init()
    {
        allPoints = new int[][] { new int[] { 0, 1000 }, new int[] { 0, 470 }, new int[] { 367, 433 },new int[]{863,445},new int[]{1017,433},new int[]{1177,447},new int[]{1631,431}
, new int[]{2000,500}, new int[]{2000,1000}, new int[] { 0, 0 }, new int[] { 785, 0 }, new int[] { 1200, 0 }, new int[] { 2000, 0 } };
        this.materialType = new int[] { 1, 0, 0, 0 };
        // Field 1 (commented 2) runs along ground points 3 to 5 and up to the top-edge points
        // (1200,0) and (785,0); fields 2 and 3 flank it on the left and right.
        fields = new int[][] { new int[]{0,1,2,3,4,5,6,7,8},//1
            new int[]{3,4,5,11,10},//2
            new int[]{1,2,3,10,9},//3
            new int[]{5,6,7,12,11}//4
        };
        // Field 0 lies in the plane y 0, field 1 in the plane z 40, and fields 2 and 3 share the
        // plane z 60.
        realWorldPoints = new float[][][] { new float[][] { new float[] { 0, 0, 0 }, new float[] { 100, 0, 0 }, new float[] { 0, 0, 100 } }
            , new float[][] { new float[] { 0, 0, 40 }, new float[] { 100, 0, 40 }, new float[] { 0, 1, 40 } }
            , new float[][] { new float[] { 0, 0, 60 }, new float[] { 100, 0, 60 }, new float[] { 0, 1, 60 } }
            , new float[][] { new float[] { 0, 0, 60 }, new float[] { 100, 0, 60 }, new float[] { 0, 1, 60 } } };
        areas = new List<HitArea>();
        for (int a = fields.Length, i = 0; i < a; i++)
        {
            HitArea area = new HitArea(this.allPoints, fields[i], this.height, realWorldPoints[i],materialType[i]);
            areas.Add(area);
        }
    }
}
