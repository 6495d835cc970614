/*
 * At Awake, builds a map from each listed transform's name to the local position and scale of its
 * leftpic and rightpic children. TalkItem reads this map to place a speaker's portrait as it was
 * laid out in the scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class TalkDelta : MonoBehaviour {

    public Transform[] trans;
    public Dictionary<string, TalkerPicData> datas;
    // Use this for initialization
    void Awake()
    {
        // TalkItem looks entries up with the lowercased talker name, so the transform names here
        // must already be lowercase to match.
        datas = new Dictionary<string, TalkerPicData>();
        var length = trans.Length;
        for (int i = 0; i < length; i++)
        {
            Process(trans[i]);
        }
	}

    void Process(Transform trans)
    {
        var name = trans.name;
        TalkerPicData currentData = new TalkerPicData();
       Transform tf =  Helper.GetGameObject(trans.gameObject, "leftpic").transform;
       Transform rf = Helper.GetGameObject(trans.gameObject, "rightpic").transform;
       currentData.leftPosition = tf.localPosition;
       currentData.leftScale = tf.localScale;
        currentData.rightPosition = rf.localPosition;
        currentData.rightScale = rf.localScale;
        // Dictionary.Add throws if two listed transforms share a name.
        datas.Add(name, currentData);
       
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

/// <summary>
/// Left and right placement of one speaker's portrait, read from the scene layout.
/// </summary>
public class TalkerPicData
{
    public Vector3 leftPosition;
    public Vector3 rightPosition;

    public Vector3 leftScale;
    public Vector3 rightScale;

}
