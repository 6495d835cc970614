/*
 * Defines the room map's seven collision regions: a bottom region, five strips between the lower
 * and upper point rows, and a top region. Each one is an index list into an 18-point 2D table,
 * paired by position with three 3D points and a material number and wrapped in a HitArea.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapBorderRoom : AbsMapBorder
{
    public int[][] allPoints;
    public int[][] fields;
    public float[][][] realWorldPoints;
    public int[] materialType;

    public MapBorderRoom()
    {
    }

    public override void init()
    {
        // The trailing labels count points from one, so label 2 marks index 1; indices 16 and 17
        // are the corners (0,0) and (2000,0).
        this.allPoints = new int[][] { new int[]{0,1000},
new int[]{0,600},//2
new int[]{317,537},//3
new int[]{735,535},//4
new int[]{965,439},//5
new int[]{1161,445},//6
new int[]{1435,509},//7
new int[]{2000,670},//8
new int[]{2000,1000},//9
new int[]{0,177},//10
new int[]{512,255},//11
new int[]{800,307},//12
new int[]{975,365},//13
new int[]{1109,351},//14
new int[]{1533,299},//15
new int[]{2000,185}, new int[]{0, 0,},new int[]{2000,0} };
        this.materialType = new int[] { 1, 0, 0, 0, 0, 0, 0 };
        // Field 6 runs along the upper row of points, indices 9 to 15, and closes through both top
        // corners.
        fields = new int[][] { new int[]{0,1,2,3,4,5,6,7,8},
        new int[]{1,2,10,9},
        new int[]{2,3,11,10},
        new int[]{3,4,12,11},
        new int[]{4,5,13,12},
        new int[]{5,6,7,15,14,13},
        new int[]{9,10,11,12,13,14,15,17,16}
        };
        // Fields 0 and 1 share the plane y 0 and field 6 is the level plane y 4; field 2 stands at
        // z -100, and fields 3 and 4 stand at z -30.
        realWorldPoints = new float[][][] { new float[][] { new float[] { 0, 0, 0 }, new float[] { 100, 0, 0 }, new float[] { 0, 0, 100 } }
            , new float[][] { new float[] { 0, 0, 0 }, new float[] { 100, 0, 0 }, new float[] { 0, 0, 100 } }
            , new float[][] { new float[] { -100, 0, -100 }, new float[] { 100, 0,-100 }, new float[] { 0, 1,-100 } }
            , new float[][] { new float[] { -2.8f, 0, -30 }, new float[] { 2.8f, 1, -30 }, new float[] { 2.8f, 0, -30 } }
            , new float[][] { new float[] { -2.8f, 0, -30 }, new float[] { -2.8f, 1, -30 }, new float[] { 2.8f, 0, -30 } }
            , new float[][] { new float[] { 3, 0, -9 }, new float[] { 2.8f, 0, -16 }, new float[] { 2.8f, 1, -16 } }
, new float[][] { new float[] { 0, 4, 0 }, new float[] { 100, 4, 0 }, new float[] { 0, 4, 100 } } };
        areas = new List<HitArea>();
        for (int a = fields.Length, i = 0; i < a; i++)
        {
            HitArea area = new HitArea(this.allPoints, fields[i], this.height, realWorldPoints[i],materialType[i]);
            areas.Add(area);
        }
    }
}
