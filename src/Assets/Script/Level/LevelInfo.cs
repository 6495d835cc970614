/*
 * Shows a one-time tip panel before a level starts: a pooled enemy model with a tint and a text
 * about one enemy or behaviour type. Awake builds a table of tips indexed by InfoType. Check asks
 * getShowInfoData which tip applies, places the enemy under enemyPosition and raises isSetEnemy.
 * LateUpdate then scales, pauses and tints the model and sets the text once. A click hides
 * everything and calls endAction; when no tip applies, endAction runs at once. getShowInfoData
 * also sets GameData emerge flags, so calling it counts as the player having seen a new enemy
 * type.
 */
using System;
using UnityEngine;

public class LevelInfo : MonoBehaviour
{
    public GameObject infoPic;

    /// <summary>
    /// Indexed by (int)InfoType; it holds 8 entries, so every InfoType used as an index must be
    /// below 8.
    /// </summary>
    InfoData[] datas;

    public Transform enemyPosition;
    GameObject enemy;

    AbsEnemy _enemy;
    /// <summary>
    /// Raised by Check and consumed by the next LateUpdate, so the model setup runs once per Check.
    /// </summary>
    bool isSetEnemy;
    InfoData data;

    private Action endAction;

    /// <summary>
    /// Set only in ClickInLevelInfo and never cleared in this class, so only the first click on
    /// this instance is handled.
    /// </summary>
    bool isClicked;
    
	bool isUp;

    /// <summary>
    /// Builds the table in Awake so it exists before any Check call.
    /// </summary>
    void Awake()
    {
        Init();
    }

	public void Init(){
		// Every entry starts as opaque white from the InfoData constructor; the Burster entry
		// keeps that white because no color is set for it.
		datas=new InfoData[8];
		for (int i=0;i<datas.Length;i++) {
			datas[i]=new InfoData();
		}
        
		// These enemy types are defaults: getShowInfoData overwrites enemyType on the entry it
		// picks.
		datas [(int)InfoType.BOSS_INFO].enemyType = EnemyType.HuskPrime;
		datas [(int)InfoType.BOSS_INFO].infoText = "When you see the Boss turning red, shoot it!";
		datas [(int)InfoType.BOSS_INFO].infoType = (int)InfoType.BOSS_INFO;
		datas [(int)InfoType.BOSS_INFO].color.r = 1.0f;
		datas [(int)InfoType.BOSS_INFO].color.g = 0.6f;
		datas [(int)InfoType.BOSS_INFO].color.b = 0.6f;
		datas [(int)InfoType.BOSS_INFO].color.a = 1.0f;

		datas [(int)InfoType.ZOMBIE_EXPLOSION_INFO].enemyType = EnemyType.Burster;
		datas [(int)InfoType.ZOMBIE_EXPLOSION_INFO].infoText = "Warning! Bursters could explode at any time, killing themselves and taking you with them. Take them out before they get too close!";
		datas [(int)InfoType.ZOMBIE_EXPLOSION_INFO].infoType =(int) InfoType.ZOMBIE_EXPLOSION_INFO;

		datas [(int)InfoType.ZOMBIE_FAST_EXIST].enemyType = EnemyType.Husk1;
		datas [(int)InfoType.ZOMBIE_FAST_EXIST].infoText = "These green Scythes are fast, but weak. If you're quick, you can pick them off with some well-aimed shots.";
		datas [(int)InfoType.ZOMBIE_FAST_EXIST].infoType = (int)InfoType.ZOMBIE_FAST_EXIST;
		datas [(int)InfoType.ZOMBIE_FAST_EXIST].color.r = 0.6f;
		datas [(int)InfoType.ZOMBIE_FAST_EXIST].color.g = 1.0f;
		datas [(int)InfoType.ZOMBIE_FAST_EXIST].color.b = 0.6f;
		datas [(int)InfoType.ZOMBIE_FAST_EXIST].color.a = 1.0f;

		datas [(int)InfoType.ZOMBIE_SLOW_EXIST].enemyType = EnemyType.Husk1;
		datas [(int)InfoType.ZOMBIE_SLOW_EXIST].infoText = "They move slowly, but these yellow Scythes are incredibly strong. It'll take some sharp shooting to put them down.";
		datas [(int)InfoType.ZOMBIE_SLOW_EXIST].infoType = (int)InfoType.ZOMBIE_SLOW_EXIST;
		datas [(int)InfoType.ZOMBIE_SLOW_EXIST].color.r = 1.0f;
		datas [(int)InfoType.ZOMBIE_SLOW_EXIST].color.g = 1.0f;
		datas [(int)InfoType.ZOMBIE_SLOW_EXIST].color.b = 0.2f;
		datas [(int)InfoType.ZOMBIE_SLOW_EXIST].color.a = 1.0f;
			
		datas [(int)InfoType.ZOMBIE_HURT_ANGRY].enemyType = EnemyType.Husk1;
		datas [(int)InfoType.ZOMBIE_HURT_ANGRY].infoText = "When injured, purple Scythes will become frenzied and lash out. Watch out for them!";
		datas [(int)InfoType.ZOMBIE_HURT_ANGRY].infoType =(int)InfoType.ZOMBIE_HURT_ANGRY;
		datas [(int)InfoType.ZOMBIE_HURT_ANGRY].color.r = 1.0f;
		datas [(int)InfoType.ZOMBIE_HURT_ANGRY].color.g = 0.6f;
		datas [(int)InfoType.ZOMBIE_HURT_ANGRY].color.b = 1.0f;
		datas [(int)InfoType.ZOMBIE_HURT_ANGRY].color.a = 1.0f;

		datas [(int)InfoType.NEW_ZOMBIE_INFO].enemyType = EnemyType.Husk1;
		datas [(int)InfoType.NEW_ZOMBIE_INFO].infoText = "A new type of Scythe!";
		datas [(int)InfoType.NEW_ZOMBIE_INFO].infoType = (int)InfoType.NEW_ZOMBIE_INFO;
		datas [(int)InfoType.NEW_ZOMBIE_INFO].color.r = 1.0f;
		datas [(int)InfoType.NEW_ZOMBIE_INFO].color.g = 0.6f;
		datas [(int)InfoType.NEW_ZOMBIE_INFO].color.b = 0.6f;
		datas [(int)InfoType.NEW_ZOMBIE_INFO].color.a = 1.0f;

		datas [(int)InfoType.ZOMBIE_GHOST].enemyType =  EnemyType.Husk1;
		datas [(int)InfoType.ZOMBIE_GHOST].infoText = "when ghost alien stops, shoot it";
		datas [(int)InfoType.ZOMBIE_GHOST].infoType = (int)InfoType.ZOMBIE_GHOST;
		datas [(int)InfoType.ZOMBIE_GHOST].color.r = 1.0f;
		datas [(int)InfoType.ZOMBIE_GHOST].color.g = 1.0f;
		datas [(int)InfoType.ZOMBIE_GHOST].color.b = 1.0f;
		// An alpha of 0.5 draws the ghost model half transparent in the panel.
		datas [(int)InfoType.ZOMBIE_GHOST].color.a = 0.5f;

		datas [(int)InfoType.ZOMBIE_TRANSFER].enemyType = EnemyType.Husk1;
		datas [(int)InfoType.ZOMBIE_TRANSFER].infoText = "Watch out! These Scythes can teleport. Kill them as soon as you can or they could appear right on top of you.";
		datas [(int)InfoType.ZOMBIE_TRANSFER].infoType = (int)InfoType.ZOMBIE_TRANSFER;
		datas [(int)InfoType.ZOMBIE_TRANSFER].color.r = 1.0f;
		datas [(int)InfoType.ZOMBIE_TRANSFER].color.g = 1.0f;
		datas [(int)InfoType.ZOMBIE_TRANSFER].color.b = 1.0f;
		datas [(int)InfoType.ZOMBIE_TRANSFER].color.a = 0.5f;
	}

    /// <summary>
    /// Clears the state left by the previous call before choosing a tip, so a NO_INFO result leaves
    /// no enemy or data behind.
    /// </summary>
    public void Check(StageData currentData, StageFileData fileData, Action endAction)
    {
        this.endAction = endAction;
        InfoType type = getShowInfoData(currentData, fileData.enemyTypes);
        _enemy = null;
        isSetEnemy = false;
        data = null;
        if (type != InfoType.NO_INFO)
        {
            InGameRoot.instance.commonPanelManager.mapBg.SetActive(true);
            InGameRoot.instance.commonPanelManager.SetCoverVisible(true);
            InGameRoot.instance.commonPanelManager.SetBg(StageDataManager.selectData.mapType);
            InGameRoot.instance.commonPanelManager.loadingAnimationAndBg.SetActive(false);
            infoPic.SetActive(true);
            data = datas[(int)type];
			string enemyKey = Constant.getEnemyUniKey(data.enemyType);
			enemy = Pool.INSTANCE.GetItem(enemyKey);
			// If the pool has no item, this returns with the panel visible, isSetEnemy still false
			// and no click listener set, so this path never calls endAction.
			if (enemy == null) {
				return;
			}
            enemy.SetActive(true);
            // Moves the pooled enemy under the anchor and resets its scale and position; the final
            // scale is set in LateUpdate.
            enemy.transform.parent = enemyPosition;
            enemy.transform.localScale =Vector3.one;
            enemy.transform.localPosition = Vector3.zero;
            _enemy = enemy.GetComponent(typeof(AbsEnemy)) as AbsEnemy;
            _enemy.getInitInfoOnce();
            // Cleared here; the tip text is written in LateUpdate together with the model setup.
            InGameRoot.instance.commonPanelManager.SetText(string.Empty);
            InGameRoot.instance.commonPanelManager.SetClickListener(ClickInLevelInfo);
            InGameRoot.instance.commonPanelManager.SetButtonVisible(true);
            isSetEnemy = true;
        }
        else if (endAction != null)
        {
            // With no tip to show, the level continues at once through the callback.
            endAction();
        }
    }

    void checkSeperate()
    {
        int seperateStep = PlayerPrefs.GetInt("seperate_tutorial_step", 0); 
    }

    /// <summary>
    /// Runs the model setup one frame step after Check. It scales the enemy so its node1 Rectangle
    /// is 400 units tall: a 200-unit rectangle gives a ratio of 2. It then pauses the enemy and
    /// applies the tip's tint.
    /// </summary>
    void LateUpdate()
    {
        if (isSetEnemy)
        {
            if (_enemy != null)
            {
                _enemy.setAction(0);
                float npcHeight = 400f;
                float _entityHeight = _enemy.node1.GetComponent<Rectangle>().Size.y;
                float ratio = npcHeight / _entityHeight;
                Vector3 vector = _enemy.transform.localScale;
                vector.Set(ratio, ratio, 1);
                _enemy.transform.localScale = vector;
                _enemy.transform.localPosition = Vector3.zero;
                InGameRoot.instance.commonPanelManager.SetTextWithType(data.infoText);
                _enemy.DoPause();
                _enemy.SetColor(data.color.r, data.color.g, data.color.b, data.color.a);
            }
            isSetEnemy = false;
        }
    }

    /// <summary>
    /// Sets the layer named layerName on every Transform that Helper.GetComponents returns for tr's
    /// game object.
    /// </summary>
    public void changeLayer(Transform tr, string layerName)
    {
        Component[] transforms = Helper.GetComponents(tr.gameObject, typeof(Transform));
        foreach (Component o in transforms)
        {
            ((Transform)o).gameObject.layer = LayerMask.NameToLayer(layerName);
        }
    }

    /// <summary>
    /// Picks the tip for a stage and writes the chosen enemy type into that table entry. Boss and
    /// call-boss stages always get BOSS_INFO with the stage's boss type. Otherwise the stage's
    /// enemy items are scanned, and the first match in this order wins: a newly emerging type, an
    /// item whose getType() is 4, teleport (behaviour 21), ghost (behaviour 18), fast, slow, then
    /// hurt-angry.
    /// </summary>
    public InfoType getShowInfoData(StageData stageData, System.Collections.Generic.List<EnemyItem> enemyTypes)
    {
        InfoType infoType = InfoType.NO_INFO;
        EnemyType type = EnemyType.Acolyte;
        bool hasExplosion = false;
        if (stageData.mode == LevelMode.LEVEL_BOSS || stageData.mode == LevelMode.LEVEL_CALL_BOSS)
        {
            infoType = InfoType.BOSS_INFO;
            type = stageData.bossType;
        }
        else
        {
            int length = enemyTypes.Count;
            bool isFast = false;
            bool isSlow = false;
            bool isHarmAngry = false;
            bool hasGhost = false;
            bool hasTransfer = false;
            bool hasExplosiveZombieNum = false;
            EnemyType fastType = EnemyType.NONE;
            EnemyType slowType = EnemyType.NONE;
            EnemyType angryType = EnemyType.NONE;
            EnemyType ghostType = EnemyType.NONE;
            EnemyType transType = EnemyType.NONE;
            EnemyType nextExplosiveZombieType = EnemyType.NONE;
            for (int i = 0; i < length; i++)
            {
                EnemyItem item = enemyTypes[i];

                switch (item.type)
                {
                    // Only the first listed type whose emerge flag is still false is taken and
                    // flagged; once one is found, the NONE check skips every later type, so at
                    // most one new type is flagged per call.
                    case EnemyType.Burster:
                        if (nextExplosiveZombieType == EnemyType.NONE)
                            if (!GameData.isZombie6Emerge)
                            {
                                GameData.isZombie6Emerge = true;
                                nextExplosiveZombieType = item.type;
                            }
                        break;
                    case EnemyType.Wraith:
                        if (nextExplosiveZombieType == EnemyType.NONE)
                            if (!GameData.isZombie7Emerge)
                            {
                                GameData.isZombie7Emerge = true;
                                nextExplosiveZombieType = item.type;
                            }
                        break;
                    case EnemyType.Thumper:
                        if (nextExplosiveZombieType == EnemyType.NONE)
                            if (!GameData.isZombie9Emerge)
                            {
                                GameData.isZombie9Emerge = true;
                                nextExplosiveZombieType = item.type;
                            }
                        break;
                    case EnemyType.Hellion:
                        if (nextExplosiveZombieType == EnemyType.NONE)
                            if (!GameData.isZombie10Emerge)
                            {
                                GameData.isZombie10Emerge = true;
                                nextExplosiveZombieType = item.type;
                            }
                        break;
                    case EnemyType.Goliath:
                        if (nextExplosiveZombieType == EnemyType.NONE)
                            if (!GameData.isZombie11Emerge)
                            {
                                GameData.isZombie11Emerge = true;
                                nextExplosiveZombieType = item.type;
                            }
                        break;
                    case EnemyType.Husk3:
                        if (nextExplosiveZombieType == EnemyType.NONE)
                            if (!GameData.isZombie12Emerge)
                            {
                                GameData.isZombie12Emerge = true;
                                nextExplosiveZombieType = item.type;
                            }
                        break;
                }

                int size = item.behaviours.Count;
                // An item of type 4 marks the explosion tip, which always shows a Burster whatever
                // the item's own type.
                if (item.getType() == 4)
                {
                    hasExplosion = true;
                }

                for (int j = 0; j < size; j++)
                {
                    DivisionLine b = item.behaviours[j];
                    int behaviourType = b.getType();
                    // Because this is an else-if chain, behaviour 10 counts only as fast and 15
                    // only as slow, so the hurt-angry test can match only 3 or 6 here. When
                    // several items match, the last matching item sets the type.
                    if (isFastBehaviour(behaviourType))
                    {
                        fastType = item.type;
                        isFast = true;
                    }
                    else if (isSlowBehaviour(behaviourType))
                    {
                        slowType = item.type;
                        isSlow = true;
                    }
                    else if (isHurtAngryBehaviour(behaviourType))
                    {
                        angryType = item.type;
                        isHarmAngry = true;
                    }
                    else if (behaviourType == 18)
                    {
                        hasGhost = true;
                        ghostType = item.type;
                    }
                    else if (behaviourType == 21)
                    {
                        hasTransfer = true;
                        transType = item.type;
                    }
                }
            }

            // When a new type has emerged, the NEW_ZOMBIE_INFO tip takes priority over every
            // behaviour tip.
            if (nextExplosiveZombieType != EnemyType.NONE)
            {
                GameData.setZombieEmerge();
                infoType = InfoType.NEW_ZOMBIE_INFO;
                type = nextExplosiveZombieType;
                
            }
            else if (hasExplosion)
            {
                infoType = InfoType.ZOMBIE_EXPLOSION_INFO;
                type = EnemyType.Burster;
            }
            else if (hasTransfer)
            {
                infoType = InfoType.ZOMBIE_TRANSFER;
                type = transType;
            }
            else if (hasGhost)
            {
                infoType = InfoType.ZOMBIE_GHOST;
                type = ghostType;
            }
            else if (isFast)
            {
                infoType = InfoType.ZOMBIE_FAST_EXIST;
                type = fastType;
            }
            
            else if (isSlow)
            {
                infoType = InfoType.ZOMBIE_SLOW_EXIST;
                type = slowType;
            }
            else if (isHarmAngry)
            {
                infoType = InfoType.ZOMBIE_HURT_ANGRY;
                type = angryType;
            }    

        }
        // Writes the chosen type into the shared table entry, which Check then reads to pick the
        // pooled enemy.
        if (infoType != InfoType.NO_INFO)
        {
            datas[(int)infoType].enemyType = type;
        }
        return infoType;
    }  

	void Start () 
	{
	
	}
    /// <summary>
    /// Runs only once: it hides the panel picture and the enemy model, then hands control back
    /// through endAction.
    /// </summary>
    void ClickInLevelInfo()
    {
        if (!isClicked)
        {
            infoPic.SetActive(false);
            isClicked = true;
            if (enemy != null)
            {
                enemy.SetActive(false);
            }
            if (endAction != null)
            {
                endAction();
            }
        }
    }

    /// <summary>
    /// Resumes the level through the level manager.
    /// </summary>
    void clickContinue()
    {
		InGameRoot.instance.levelManager.DoResume();
    }

    /// <summary>
    /// Fast behaviour ids are 8 to 12.
    /// </summary>
    public bool isFastBehaviour(int type)
    {
        return type == 8 || type == 9
            || type == 10 || type == 11
            || type == 12;
    }

    /// <summary>
    /// Slow behaviour ids are 13 to 17.
    /// </summary>
    public bool isSlowBehaviour(int type)
    {
        return type == 13 || type == 14
            || type == 15 || type == 16
            || type == 17;
    }

    /// <summary>
    /// Hurt-angry ids are 3, 6, 10 and 15; 10 also counts as fast and 15 as slow.
    /// </summary>
    public bool isHurtAngryBehaviour(int type)
    {
        return type == 10 || type == 6
            || type == 3 || type == 15;
    }
}

/// <summary>
/// One tip entry: which InfoType it belongs to, the enemy model to show, the text, and the tint.
/// </summary>
public class InfoData
{
    public int infoType;
    public EnemyType enemyType;
    public string infoText;
    public Color color;

    public InfoData()
    {
        color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    }
}
