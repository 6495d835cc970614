/*
 * Keeps an in-memory list of mission word items parsed from the strings/gameword text resource as
 * XML, finds one by its mission index string, and writes the list back as XML. Lookup loads the
 * list on first use when it is empty. Save writes only when no item still has map type BG_NULL,
 * and otherwise returns those items' indices.
 */
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

public class GameWordInspector
{
    private static string fileName;
    public List<GameWordItem> list = new List<GameWordItem>();

    private void Awake()
    {
        fileName = Application.dataPath + "/Resources/strings/gameword.txt";
    }

    public GameWordItem getItemByIndex(string index)
    {
        // An empty list triggers a reload, so a resource with no items is parsed again on every
        // call.
        if (list == null || list.Count <= 0)
        {
            Load();
        }
        var tmpCount = list.Count;
        for (var idx = 0; idx < tmpCount; idx++)
        {
            // Exact string match on missionIndex; the first match wins, so a duplicate index hides
            // later items.
            if (list[idx].missionIndex == index)
            {
                return list[idx];
            }
        }

        Debug.LogError("Faild " + index);
        return null;
    }

    private void Update() { }

    public void Find(string missionName)
    {
    }

    public void Load()
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        var textAsset = Resources.Load("strings/gameword", typeof(TextAsset)) as TextAsset;
        doc.LoadXml(textAsset.text);
        // The document's first node is taken as the root, and each of its children becomes one
        // item in file order.
        XmlNode sceneRoot = doc.FirstChild;
        XmlNodeList words = sceneRoot.ChildNodes;
        var tmpCount = words.Count;
        // Cleared before refilling, so a reload replaces the items rather than appending to them.
        list.Clear();
        for (int i = 0; i < tmpCount; i++)
        {
            GameWordItem wordItem = new GameWordItem();
            wordItem.FromXml(words[i]);
            list.Add(wordItem);
        }
    }

    public string Save()
    {
        string sLog = string.Empty;
        fileName = Application.dataPath + "/Resources/strings/gameword.txt";
        var doc = new XmlDocument();
        XmlNode sceneRoot = doc.CreateElement("GameWord");
        var tmpCount = list.Count;
        for (int i = 0; i < tmpCount; i++)
        {
            // Unset map types are collected as "index  " entries, e.g. items 3 and 7 give "3  7
            // ".
            if (list[i].mapType == MapType.BG_NULL)
                sLog += list[i].missionIndex + "  ";
            list[i].ToXml(sceneRoot, doc);
        }
        // The file is written only when nothing was flagged; otherwise nothing is saved and the
        // flagged indices are returned.
        if (sLog.Trim().Equals(string.Empty))
        {
            doc.AppendChild(sceneRoot);
            doc.Save(fileName);
        }
        return sLog;
    }
}
