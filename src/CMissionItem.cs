/*
 * Tints a spinning sprite by its stage's line type; a click hands that stage to
 * StageDataManager.selectData and loads the game scene. SetMission needs the sprite cached in
 * Awake.
 */
using UnityEngine;

public class CMissionItem : MonoBehaviour {
	public StageData data;
	Vector3 dir;
	UISprite sprite;
	/// <summary>
	/// Static, so after any item is clicked, every item ignores clicks until this is reset.
	/// </summary>
	public static bool isClicked;
	void Awake () {
		dir = new Vector3(0, 0, 20);
		sprite = GetComponent<UISprite>();
	
	}
	
	void Start () {
	
	}

	public void SetMission(StageData data)
	{
		// Blue stays for any line type other than main or branch.
		sprite.color = Color.blue;
		if(data.levelLineType == LevelLineType.LEVEL_MAIN_LINE){
			sprite.color = Color.red;
		}else if(data.levelLineType == LevelLineType.LEVEL_BRANCH_LINE){
			sprite.color = Color.yellow;
		}else{
			
		}
		
		this.data = data;
		
				
	}
	
	void Click()
	{
		if(!isClicked){
			//启动!'
			isClicked = true;
			Debug.Log("click data:" + data.levelLineType);
			StageDataManager.selectData = data;
			data = null;
			Application.LoadLevel("game");
		}else{
			return;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates 20 degrees about Z per frame, so spin speed follows frame rate.
		transform.Rotate(dir);
	}
}
