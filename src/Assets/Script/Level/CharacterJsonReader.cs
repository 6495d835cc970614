/*
 * Keeps a static list of character names that is loaded lazily from the characters JSON text
 * resource. New names are appended to the list, and the whole list is written back to the resource
 * file under Application.dataPath.
 */
using UnityEngine;
using System.IO;
using LitJson;

public class CharacterJsonReader {
    public static string[] characters;


    public static int Length()
    {
        if (checkInit()) {
            return characters.Length;
        } else {
            return 0;
        }
    }

    public static bool checkInit()
    {
        if (characters == null) {
            bool ret = init();
            if (!ret) {
                return false;
            }
        }
        return true;
    }


    public static void Add(string name)
    {
        if (checkInit()) {
            int length = characters.Length;
            // Copies the names into an array one slot longer and puts the new name last; for
            // example, 3 names become 4, with the new name at index 3. Duplicates are not checked.
            var ncharacters = new string[length + 1];
            for (int i = 0; i < length; i++) {
                ncharacters[i] = characters[i];
            }
            ncharacters[length] = name;
            characters = ncharacters;
          
            SaveToText();

        }
    }


    public static void SaveToText()
    {
        string path = Application.dataPath + "/Resources/strings/characters.txt";
        // append is false, so the file is overwritten with the full JSON array each time.
        var sw = new StreamWriter(path, false);
        string jsonLines = JsonMapper.ToJson(characters);
        sw.WriteLine(jsonLines);
        sw.Flush();
        sw.Close();
    }



    public static bool init()
    {
        TextAsset text = null;
        string jsonLines="[]";

        text = Resources.Load("strings/characters") as TextAsset;
        jsonLines = text.text;

        characters = JsonMapper.ToObject<string[]>(jsonLines);

        return true;
    }


}
