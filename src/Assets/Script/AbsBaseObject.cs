using UnityEngine;
using System.Collections.Generic;
using System;


public abstract class AbsBaseObject : MonoBehaviour
{
    [HideInInspector]public Color color;
    [HideInInspector]public Color tmpColor;
    [HideInInspector]public float alpha;
    public Dictionary<string, int[]> frameTime;
    public Dictionary<string,int[]> backUpFrameTime;
    public Action startEndAction;

    public abstract void BaseOnStart();

    /// <summary>
    /// Gets the init info once.
    /// </summary>
    public void getInitInfoOnce()
    {
        if (frameTime == null)
        {
            frameTime = new Dictionary<string, int[]>();
            backUpFrameTime=new Dictionary<string, int[]>();
        }

        BaseOnStart();

        if (startEndAction != null)
        {
            startEndAction();
        }
    }

    /// <summary>
    /// Sets the color.
    /// </summary>
    /// <param name='r'>
    /// Range(0,1)
    /// </param>
    /// <param name='g'>
    /// | g | .
    /// </param>
    /// <param name='b'>
    /// | b | .
    /// </param>
    /// <param name='a'>
    /// | a | .
    /// </param>
    public virtual void SetColor(float r, float g, float b,float a)
    {
        color.r=r;
        color.g=g;
        color.b=b;
        color.a=a;
        tmpColor=color;
    }

    /// <summary>
    /// Changes the color.
    /// </summary>
    /// <param name='r'>
    /// Range(0,1)
    /// </param>
    /// <param name='g'>
    /// | g | .
    /// </param>
    /// <param name='b'>
    /// | b | .
    /// </param>
    /// <param name='a'>
    /// | a | .
    /// </param>
    public void ChangeColor(float r,float g,float b,float a)
    {
        color.r=r;
        color.g=g;
        color.b=b;
        color.a = a;
    }

    /// <summary>
    /// Restores the color.
    /// </summary>
    public virtual void RestoreColor()
    {
        color=tmpColor;
    }



	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    /// <summary>
    /// Backs up time frame.
    /// </summary>
    public void BackUPTimeFrame()
    {
        Dictionary<string, int[]>.KeyCollection keyColl = frameTime.Keys;//遍历所有的键值对
        foreach (string key in keyColl)
        {
            int[] tmpvalue;
            frameTime.TryGetValue(key,out tmpvalue);
            int length = tmpvalue.Length;
            int[] tmpresult = new int[length];
            for (int i=0;i<length;i++)
            {
                tmpresult[i]=tmpvalue[i];
            }
            backUpFrameTime.Add(key, tmpresult);
        }
    }
}
