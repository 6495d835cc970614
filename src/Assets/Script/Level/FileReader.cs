/*
 * Loads JSON text assets from Resources with LitJson. Sprite-packer sheets become TrimPicData and
 * enemy border lists become ImageAreaData, each stored in a static dictionary keyed by name so
 * other code can look them up. read turns a level file into StageFileData. Packer, RegionMeta,
 * Size, Meta and Frame give the JSON a shape to map onto, so their field names must match the JSON
 * keys.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class FileReader
{
    /// <summary>
    /// Keyed by frame name. Dictionary.Add throws ArgumentException on a repeated key, so loading
    /// the same sheet twice, or two sheets that share a frame name, throws.
    /// </summary>
    public static Dictionary<String, TrimPicData> stringTrimPicData = new Dictionary<string, TrimPicData>();
    public static Dictionary<String, ImageAreaData> stringImageAreaData = new Dictionary<string, ImageAreaData>();

    public static void readTrimPicDatas(String[] pathNames)
    {
        for (int i = 0, length = pathNames.Length; i < length; i++)
            readTrimPicData(pathNames[i]);
    }

    public static void readTrimPicData(String pathName)
    {
        if (stringTrimPicData == null)
            stringTrimPicData = new Dictionary<string, TrimPicData>();

        String path = "trimpic/" + pathName;
        // Resources.Load takes a path under a Resources folder with no extension; if no text asset
        // is found, ta is null and reading ta.text throws.
        TextAsset ta = Resources.Load(path) as TextAsset;
        Packer packer = JsonMapper.ToObject<Packer>(ta.text);
        var keys = packer.frames.Keys;
        foreach (String key in keys)
        {
            TrimPicData data = new TrimPicData();
            RegionMeta regionMeta = packer.frames[key];
            data.name = key;
            // The packed frame's x and y become the trim offsets, its w and h the trimmed size,
            // and sourceSize the size before trimming.
            data.trimLeft = regionMeta.frame.x;
            data.trimTop = regionMeta.frame.y;
            data.trimWidth = regionMeta.frame.w;
            data.trimHeight = regionMeta.frame.h;
            data.sourceWith = regionMeta.sourceSize.w;
            data.sourceHeight = regionMeta.sourceSize.h;
            // Every frame gets the sheet-wide scale; the invariant culture makes "0.5" parse the
            // same whatever the device's locale decimal separator.
            data.scale = float.Parse(packer.meta.scale, System.Globalization.CultureInfo.InvariantCulture);
            stringTrimPicData.Add(key, data);
        }
    }
    /// <summary>
    /// Loads level/&lt;fileIndex&gt;, parses it and passes the result to
    /// stageFileData.fromJsonData, which fills the caller's StageFileData object.
    /// </summary>
    public static void read(String fileIndex, StageFileData stageFileData, StageFileJsonData sfjd)
    {
        String path = "level/" + fileIndex;
        TextAsset ta = Resources.Load(path) as TextAsset;
        sfjd = JsonMapper.ToObject<StageFileJsonData>(ta.text);
        stageFileData.fromJsonData(sfjd);
    }


    public static void readBorderInfos(String[] fileNames)
    {
        for (int i = 0, length = fileNames.Length; i < length; i++)
            readBorderInfo(fileNames[i]);
    }

    public static void readBorderInfo(String fileName)
    {
        if (stringImageAreaData == null)
            stringImageAreaData = new Dictionary<string, ImageAreaData>();

        String path = "enemyborder/" + fileName;
        TextAsset ta = Resources.Load(path) as TextAsset;
        ImageAreaDataJson[] datas = JsonMapper.ToObject<ImageAreaDataJson[]>(ta.text);

        for (int i = 0, length = datas.Length; i < length; i++)
        {
            ImageAreaData iad = new ImageAreaData();
            iad.fromJson(datas[i]);
            // On a duplicate IN key the first entry is kept and the duplicate is only logged.
            if (!stringImageAreaData.ContainsKey(datas[i].IN))
            {
                stringImageAreaData.Add(datas[i].IN, iad);
            }
            else
            {
                Debug.Log("Contained " + datas[i].IN);
            }
        }
    }
}


public class Packer
{
    public Dictionary<String, RegionMeta> frames;
    public Meta meta;
}
public class RegionMeta
{
    public Frame frame;
    public bool rotated;
    public bool trimmed;
    public Frame spriteSourceSize;
    public Size sourceSize;
}

public class Size
{
    public int w;
    public int h;
}

public class Meta
{
    public String app;
    public String version;
    public String image;
    public String format;
    public Size size;
    /// <summary>
    /// Held as a string in the JSON and parsed by readTrimPicData.
    /// </summary>
    public String scale;
    public String smartupdate;
}

public class Frame
{
    public int x;
    public int y;
    public int w;
    public int h;
}
