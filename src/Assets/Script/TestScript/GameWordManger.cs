/*
 * Shared holder of all mission word items, created and loaded on first access to INSTANCE. It
 * picks items by mission index, by list position, or at random by level mode. It also counts how
 * many stages to create next from the profile's current main stage index. Save overwrites the
 * gameword file under the data path.
 */
using System.Xml;
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameWordManger
{
    private static readonly string fileName = Application.dataPath + "/Resources/strings/gameword.txt";
    public List<GameWordItem> list = new List<GameWordItem>();

    public static GameWordManger INSTANCE
    {
        get
        {
            if (_INSTANCE == null)
            {
                _INSTANCE = new GameWordManger();
                _INSTANCE.Load();
            }
            return _INSTANCE;
        }
    }

    private static GameWordManger _INSTANCE;

    /// <summary>
    /// Integer Random.Range excludes its upper bound. Boss modes pick "20" or "21", rescue 27–29,
    /// survive 23–25, and any other mode 20–29. An absent index returns null.
    /// </summary>
    public GameWordItem GetWordDescription(LevelMode LevelMode)
    {
        switch (LevelMode)
        {
            case LevelMode.LEVEL_CALL_BOSS:
            case LevelMode.LEVEL_BOSS:
                return INSTANCE.getItemByName(string.Empty + UnityEngine.Random.Range(20, 22));
            case LevelMode.LEVEL_RESCUE:
                return INSTANCE.getItemByName(string.Empty + UnityEngine.Random.Range(27, 30));
            case LevelMode.LEVEL_SURVIVE:
                return INSTANCE.getItemByName(string.Empty + UnityEngine.Random.Range(23, 26));
            default:
                return INSTANCE.getItemByName(string.Empty + UnityEngine.Random.Range(20, 30));
        }
    }

    public GameWordItem RandomPreWord()
    {
        int tmpLastMainIndex = 0;
        // Searches back from just before currentMainStageIndex for the last main-line item, and
        // the cutoff is the position before it. E.g. a main line at 4 makes items 0–3 candidates.
        // If none is found, the cutoff stays 0.
        for (var idx = LanrinixProfile.currentMainStageIndex - 1; idx >= 0; idx--)
        {
            if (list[idx].storyType == LevelLineType.LEVEL_MAIN_LINE)
            {
                tmpLastMainIndex = idx - 1;
                break;
            }
        }
        var tmpWords = new List<GameWordItem>();
        for (var i = 0; i <= tmpLastMainIndex; i++)
        {
            // Boss and call-boss levels are left out; if no candidate remains, item 0 is used.
            if (list[i].levelMode != (int)LevelMode.LEVEL_BOSS && list[i].levelMode != (int)LevelMode.LEVEL_CALL_BOSS)
            {
                tmpWords.Add(list[i]);
            }
        }

        if (tmpWords.Count <= 0)
        {
            tmpWords.Add(list[0]);
        }

        var assistance = tmpWords[UnityEngine.Random.Range(0, tmpWords.Count)];
        return assistance;
    }

    public int QueryNextCreate()
    {
        var tmpCount = list.Count;
        var createCount = 0;
        var isEnd = false;
        var hasMainLine = false;
        // Walks forward counting the first main-line item and every branch-line item. It stops at
        // a second main line or at any random or bonus line. E.g. Main, Branch, Branch, Main gives
        // 3.
        for (var idx = LanrinixProfile.currentMainStageIndex; idx < tmpCount; idx++)
        {
            switch (list[idx].storyType)
            {
                case LevelLineType.LEVEL_MAIN_LINE:
                    if (hasMainLine)
                    {
                        isEnd = true;
                    }
                    else
                    {
                        hasMainLine = true;
                        createCount++;
                    }

                    break;
                case LevelLineType.LEVEL_BRANCH_LINE:
                    createCount++;
                    break;
                case LevelLineType.LEVEL_RANDOM_LINE:
                case LevelLineType.LEVEL_BONUS_LINE:
                    isEnd = true;
                    break;
            }

            if (isEnd)
            {
                break;
            }
        }

        return createCount;
    }

    public GameWordItem GetItemByIndex(int index)
    {
        if (list == null || list.Count <= 0)
        {
            Load();
        }

        var tmpCount = list.Count;
        // An out-of-range position logs an error and returns null instead of throwing.
        if (index >= tmpCount || index < 0)
        {
            Debug.LogError("Faild " + index);
            return null;
        }
        return list[index];
    }

    public GameWordItem getItemByName(string name)
    {
        if (list == null || list.Count <= 0)
        {
            Load();
        }

        var tmpCount = list.Count;
        for (var idx = 0; idx < tmpCount; idx++)
        {
            // First exact match wins; no match returns null without logging.
            if (list[idx].missionIndex.Equals(name))
            {
                return list[idx];
            }
        }

        return null;
    }

    public void Load()
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        var textAsset = Resources.Load("strings/gameword", typeof(TextAsset)) as TextAsset;
        doc.LoadXml(textAsset.text);
        XmlNode sceneRoot = doc.FirstChild;
        XmlNodeList words = sceneRoot.ChildNodes;
        var tmpCount = words.Count;
        list.Clear();
        for (int i = 0; i < tmpCount; i++)
        {
            GameWordItem wordItem = new GameWordItem();
            wordItem.FromXml(words[i]);
            list.Add(wordItem);
        }
    }

    public void Save()
    {
        var doc = new XmlDocument();
        XmlNode sceneRoot = doc.CreateElement("GameWord");
        var tmpCount = list.Count;

        for (int i = 0; i < tmpCount; i++)
        {
            list[i].ToXml(sceneRoot, doc);
        }

        doc.AppendChild(sceneRoot);
        // Overwrites the whole file, with no check on map types.
        doc.Save(fileName);
    }
}
