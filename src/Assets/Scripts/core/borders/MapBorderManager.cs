/*
 * Keeps one lazily created instance that owns a border object for each of seven map backgrounds
 * and sends hit tests to whichever one is current. The INSTANCE getter builds the manager and
 * calls init once. init constructs every border and selects the Omega one. setMapBorder then
 * switches the current border from a MapType value, and hit forwards the coordinates to that
 * border.
 */
using UnityEngine;

public class MapBorderManager
{
    public AbsMapBorder mapRoad;
    public AbsMapBorder mapHost;
    public AbsMapBorder mapOmega;
    public AbsMapBorder mapRuins;
    public AbsMapBorder mapRoom;
    public AbsMapBorder mapMine;
    public AbsMapBorder mapHalo;
    /// <summary>
    /// Holds one of the seven fields above once init has run; hit reads it without a null check.
    /// </summary>
    public AbsMapBorder currentMapBorder;
    
    static private MapBorderManager _INSTANCE;

    public MapBorderManager()
    {
    }

    /// <summary>
    /// Calling the public constructor directly skips init, so every border field stays null until
    /// init is called.
    /// </summary>
    static public MapBorderManager INSTANCE
    {
        get
        {
            if (_INSTANCE == null)
            {
                _INSTANCE = new MapBorderManager();
                _INSTANCE.init();
            }
            return _INSTANCE;
        }
    }

    public void check()
    {

    }

    public void init()
    {
        mapRoad = new MapBorderRoad();
        mapHost = new MapBorderHost();
        mapOmega = new MapBorderOmega();
        mapRuins = new MapBorderRuins();
        mapRoom = new MapBorderRoom();
        mapMine = new MapBorderMine();
        mapHalo = new MapBorderHalo();
        currentMapBorder = mapOmega;
    }

    public void setMapBorder(MapType type)
    {
        switch (type)
        {
            case MapType.BG_Omega:
                currentMapBorder = mapOmega;
                break;
            case MapType.BG_Host:
                currentMapBorder = mapHost;
                break;
            case MapType.BG_Ruins:
                currentMapBorder = mapRuins;
                break;
            case MapType.BG_Road:
                currentMapBorder = mapRoad;
                break;
            case MapType.BG_Room:
                currentMapBorder = mapRoom;
                break;
            case MapType.BG_Mine:
                currentMapBorder = mapMine;
                break;
            case MapType.BG_Halo:
                currentMapBorder = mapHalo;
                break;
            // Any MapType not listed above falls back to the road border.
            default:
                currentMapBorder = mapRoad;
                break;
        }
    }

    public void hit(float x, float y)
    {
        this.currentMapBorder.hit(x, y);
    }
}
