/*
 * Holds a list of NGUI atlases set in the Inspector and has no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

public class CNGUIAnimatedSprite : MonoBehaviour {
    public List<UIAtlas> atlas;
	
}
