using UnityEngine;

/// <summary>
/// Mercenary type.
/// </summary>
public enum MercenaryType
{
    None = -1,
    Leila,      //力扎.V
    Gurney,     //格尼·哈勒克
    Jagota,     //贾戈达
    Hereiti,    //海蕾蒂亚
}
