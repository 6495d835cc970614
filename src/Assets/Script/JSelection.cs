/*
 * Keeps one global static list of selected objects, created lazily by AssertValid, which every
 * member calls first. Type lookups compare exact runtime types with GetType equality, so a
 * subclass never matches its base type. AddSingleTypeItem keeps at most one entry per type, while
 * AddItem appends anything, duplicates included.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq; 

/// <summary>
/// 类似Unity的Selection机制，兼容Unity的命名模式
/// </summary>
public class JSelection
{
    /// <summary>
    /// Public, so callers can replace it or set it to null; AssertValid rebuilds it when it is
    /// null.
    /// </summary>
    public static List<object> selectionList;

    // 获取所有被选择的对象
    public static List<object> AllSelected
    {
        get
        {
            AssertValid();
            return selectionList;
        }
    }
     
    public static void AssertValid()
    {
        if (selectionList == null)
            selectionList = new List<object>();
    }

    /// <summary>
    /// 获取某个类型的唯一被选择对象(先选择的会被后选择的覆盖)
    /// </summary>
    public static object currentSelection(Type type)
    {
        AssertValid();

        int listCount = selectionList.Count;

        for (int i = 0; i < listCount; ++i)
        {
            // Returns the earliest match in list order; a null entry added through AddItem makes
            // GetType throw here.
            if (selectionList[i].GetType() == type)
                return selectionList[i];
        }

        return null;
    }

    /// <summary>
    /// 获取某个类型的所有被选择对象
    /// </summary>
    public static object[] selectionTypes(Type type)
    {
        AssertValid();

        int listCount = selectionList.Count;
        List<object> list = new List<object>();

        for (int i = 0; i < listCount; ++i)
        {
            if (selectionList[i].GetType() == type)
                list.Add(selectionList[i]);
        }

        return list.ToArray();
    }

    // 清除所有选择
    public static void Clear()
    {
        AssertValid();
        selectionList.Clear();
    }

    // 类似与Unity的唯一选择机制
    public static void AddSingleTypeItem(object obj)
    {
        AssertValid();

        // obj must be non-null, or GetType throws.
        Type objType = obj.GetType();
        int listCount = selectionList.Count;

        // Walks backwards so that RemoveAt doesn't shift entries that are still unchecked.
        for (int i = listCount - 1; i >= 0; --i)
        {
            if (selectionList[i].GetType() == objType)
                selectionList.RemoveAt(i);
        }

        selectionList.Add(obj);
    }

    // 选择，可以通过AllSelected来获取所有被选择物体
    public static void AddItem(object obj)
    {
        AssertValid();

        selectionList.Add(obj);
    }

    public static bool Contains(object obj)
    {
        AssertValid();
        // Matches by the objects' equality, not by their type.
        return selectionList.Contains(obj);
    }
}
