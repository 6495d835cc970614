using UnityEngine;

// The fog of the level: FogItemControl takes its image from here.
public class MistLevel : MonoBehaviour
{
	public TextureRegion[] regions; // one fog image for each MistType

	public TextureRegion GetMistRegion()
	{
		MistType type = (MistType)StageDataManager.selectData.mistLevel;
		return regions[(int)type];
	}
}
