/*
 * Holds one mission's text and settings and converts it to and from a WordItem XML element.
 * FromXml reads child elements by name. ToXml builds one child element per field and appends the
 * finished element to a parent node supplied by the caller. The first ten elements are read
 * outside any guard. The rest are read inside a try block, so a node lacking one keeps the values
 * set before that point.
 */
using System;
using System.Xml;

[Serializable]
public class GameWordItem
{
    /// <summary>
    /// Line type used by GameWordManger to decide which stages to create and to find the last
    /// main-line item.
    /// </summary>
    public LevelLineType storyType;
    public int cashReward;
    public int goldReward;
    public int xpReward;
    /// <summary>
    /// Stored as an int and compared against LevelMode values cast to int.
    /// </summary>
    public int levelMode;
    public int killEnemy;
    public int surviveTime;
    public int bossType;
    /// <summary>
    /// Written as its integer value, unlike the other enum fields, which are written by name.
    /// </summary>
    public CinemaExistType cinemaExistType;
    public CinemaBgType cinematicsBg;
    public bool isDelete;

    /// <summary>
    /// BG_NULL marks an item whose map is unset; GameWordInspector.Save will not write the file
    /// while any item has it.
    /// </summary>
    public MapType mapType = MapType.BG_NULL;
    /// <summary>
    /// String key matched by the lookups, e.g. "21".
    /// </summary>
    public string missionIndex = string.Empty;
    public string missionName = string.Empty;
    public string description = string.Empty;
    public string loadingWord = string.Empty;
    public string preWord = string.Empty;
    public string endDescripWord = string.Empty;
    public string endWord = string.Empty;
    public string endDescripWord1 = string.Empty;
    public string cinematicsWord = string.Empty;
    public MercenaryType merceneryType = MercenaryType.None;
    public string mercenaryWord = string.Empty;

    public void FromXml(XmlNode node)
    {
        // A missing element makes the indexer null and an unknown name makes Enum.Parse throw;
        // errors in these lines reach the caller.
        mapType = (MapType)Enum.Parse(typeof(MapType), node["MapType"].InnerText);
        missionIndex = node["MissionIndex"].InnerText;
        missionName = node["MissionName"].InnerText;
        description = node["Description"].InnerText;
        loadingWord = node["LoadingWord"].InnerText;
        preWord = node["PreWord"].InnerText;
        endDescripWord = node["EndDescripWord"].InnerText;
        endWord = node["EndWord"].InnerText;
        endDescripWord1 = node["EndDescripWord1"].InnerText;
        this.cinematicsWord = node["CinematicsWord"].InnerText;
        // The first missing or unparsable element below ends reading silently, and later fields
        // keep their prior values. E.g. a node without MerceneryType leaves merceneryType at None,
        // mercenaryWord empty and every number at 0.
        try
        {
            this.merceneryType = (MercenaryType)Enum.Parse(typeof(MercenaryType), node["MerceneryType"].InnerText);
            this.mercenaryWord = node["MercenaryWord"].InnerText;
            this.cinematicsBg = (CinemaBgType)Enum.Parse(typeof(CinemaBgType), node["CinematicsBg"].InnerText);
            this.storyType = (LevelLineType)Enum.Parse(typeof(LevelLineType), node["storyType"].InnerText);
            this.cashReward = int.Parse(node["cashReward"].InnerText);
            this.goldReward = int.Parse(node["goldReward"].InnerText);
            this.xpReward = int.Parse(node["xpReward"].InnerText);
            this.levelMode = int.Parse(node["levelMode"].InnerText);
            this.killEnemy = int.Parse(node["killEnemy"].InnerText);
            this.surviveTime = int.Parse(node["surviveTime"].InnerText);
            this.bossType = int.Parse(node["bossType"].InnerText);
            // The number is cast directly, so any integer is accepted, even one that matches no
            // declared value.
            this.cinemaExistType = (CinemaExistType)(int.Parse(node["cinemaExistType"].InnerText));
        }
        catch (Exception)
        {
        }
    }

    public void ToXml(XmlNode node, XmlDocument doc)
    {
        // Element names must match the ones FromXml looks up, including the lowercase names such
        // as storyType.
        XmlNode wordItem = doc.CreateElement("WordItem");
        XmlNode mapTypeNode = doc.CreateElement("MapType");
        // Enum names written here are what Enum.Parse reads back in FromXml.
        mapTypeNode.InnerText = mapType + string.Empty;
        XmlNode missionIndexNode = doc.CreateElement("MissionIndex");
        missionIndexNode.InnerText = missionIndex;
        XmlNode missionNameNode = doc.CreateElement("MissionName");
        missionNameNode.InnerText = missionName;
        XmlNode descriptionNode = doc.CreateElement("Description");
        descriptionNode.InnerText = description;
        XmlNode loadingWordNode = doc.CreateElement("LoadingWord");
        loadingWordNode.InnerText = loadingWord;
        XmlNode preWordNode = doc.CreateElement("PreWord");
        preWordNode.InnerText = preWord;
        XmlNode endDescripWordNode = doc.CreateElement("EndDescripWord");
        endDescripWordNode.InnerText = endDescripWord;
        XmlNode endWordNode = doc.CreateElement("EndWord");
        endWordNode.InnerText = endWord;
        XmlNode endDescripWordNode1 = doc.CreateElement("EndDescripWord1");
        endDescripWordNode1.InnerText = endDescripWord1;
        XmlNode cinematicsWordNode = doc.CreateElement("CinematicsWord");
        cinematicsWordNode.InnerText = cinematicsWord;
        XmlNode merceneryTypeNode = doc.CreateElement("MerceneryType");
        merceneryTypeNode.InnerText = merceneryType + string.Empty;
        XmlNode mercenaryWordNode = doc.CreateElement("MercenaryWord");
        mercenaryWordNode.InnerText = mercenaryWord;

        XmlNode cinemaExistTypeNode = doc.CreateElement("cinemaExistType");
        // Written as a number, matching the int.Parse and cast in FromXml.
        cinemaExistTypeNode.InnerText = "" + (int)cinemaExistType;
        XmlNode cinematicsBgNode = doc.CreateElement("CinematicsBg");
        cinematicsBgNode.InnerText = cinematicsBg + string.Empty;
        XmlNode storyTypeNode = doc.CreateElement("storyType");
        storyTypeNode.InnerText = storyType + string.Empty;
        XmlNode cashRewardNode = doc.CreateElement("cashReward");
        cashRewardNode.InnerText = cashReward + string.Empty;
        XmlNode goldRewardNode = doc.CreateElement("goldReward");
        goldRewardNode.InnerText = goldReward + string.Empty;
        XmlNode xpRewardNode = doc.CreateElement("xpReward");
        xpRewardNode.InnerText = xpReward + string.Empty;
        XmlNode levelModeNode = doc.CreateElement("levelMode");
        levelModeNode.InnerText = levelMode + string.Empty;
        XmlNode killEnemyNode = doc.CreateElement("killEnemy");
        killEnemyNode.InnerText = killEnemy + string.Empty;
        XmlNode surviveTimeNode = doc.CreateElement("surviveTime");
        surviveTimeNode.InnerText = surviveTime + string.Empty;
        XmlNode bossTypeNode = doc.CreateElement("bossType");
        bossTypeNode.InnerText = bossType + string.Empty;

        // Append order fixes the child order in the file; FromXml looks children up by name, so
        // the order does not affect reading.
        wordItem.AppendChild(mapTypeNode);
        wordItem.AppendChild(missionIndexNode);
        wordItem.AppendChild(missionNameNode);
        wordItem.AppendChild(descriptionNode);
        wordItem.AppendChild(loadingWordNode);
        wordItem.AppendChild(preWordNode);
        wordItem.AppendChild(endDescripWordNode);
        wordItem.AppendChild(endWordNode);
        wordItem.AppendChild(endDescripWordNode1);
        wordItem.AppendChild(cinematicsWordNode);
        wordItem.AppendChild(merceneryTypeNode);
        wordItem.AppendChild(mercenaryWordNode);
        wordItem.AppendChild(cinemaExistTypeNode);
        wordItem.AppendChild(cinematicsBgNode);
        wordItem.AppendChild(storyTypeNode);
        wordItem.AppendChild(cashRewardNode);
        wordItem.AppendChild(goldRewardNode);
        wordItem.AppendChild(xpRewardNode);
        wordItem.AppendChild(levelModeNode);
        wordItem.AppendChild(killEnemyNode);
        wordItem.AppendChild(surviveTimeNode);
        wordItem.AppendChild(bossTypeNode);

        // Appending to the caller's parent gives one WordItem per call, in call order.
        node.AppendChild(wordItem);
    }
}
