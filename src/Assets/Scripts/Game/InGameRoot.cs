/*
 * Acts as the hub of the in-game scene. On Awake it resets the shared game state, gathers many
 * gameplay and UI components into public fields, and finds the pool and gun-picture nodes. Other
 * scripts then reach them through SingletonMonoBehaviour<InGameRoot>.instance, as GunFire and
 * GunViewControler do. Each frame it maps the Escape key to an action chosen by the static state
 * and updates background audio. Scripts that read these fields in Start or later see the values
 * set in Awake.
 */
using UnityEngine;

/// <summary>
/// Phases that decide what Escape does in Update; only PauseMenu, BuyGrenadeBlood and Game have an
/// Escape action, and the rest are ignored.
/// </summary>
public enum InGameState{
    Processing, PauseMenu, GameEnd, BuyGrenadeConfirm, BuyGrenadeBlood, 
    BuyGrenadeDone, ExitGame, Game
}

public class InGameRoot : SingletonMonoBehaviour<InGameRoot>
{
	public GameObject MessageBoxObj;
	
    public TalkManager talkManager;
	public UIPanel InGameTutorialNode;
    public Aim aim;
	public BgCamera bgCamera;
    public BgSettor bgSettor;
	public ChooseGun chooseGun;
	public CornerBlood cornerBlood;
	public FireDamageCalulater fireDamagerCalculater;
	public LevelResourceLoader  levelResourceLoader;
	public GameMockData gameMockData;
	public GrenadeScreen grenadeScreen;
	public GunCamera gunCamera;
	public GunViewControler gunViewControler;
	public LevelManager levelManager;
	public MeredithLongHit meredithLongHit;
	public MistLevel mistLevel;
	public ShootingGun shootingGun;
	public EndMenuObj endMenuObj;
	public LoadingTalkManger loadingTalkManager;
	public UnlockMercenary unlockMercenary;
	public LevelInfo levelInfo;
	public Shaker  shaker;
	public GameTouchManager gameTouchManager;
	public CommonPanelManager commonPanelManager;
	public GameObject poolNode;
	public GameObject gunPicNode;
	public InGameUI inGameUI;
	public GameStartAlert gameStartAlert;
	public Alert alert;
	
	public GunRecharge mercenaryGunRecharge;
	
	public CInGameTutorial ingameTutorial;
    public TopbarAdditionPanel topbarAdditionNode;
    public ComboEffect comboEffect;
	public GrenadeControl grenadeControl;

    /// <summary>
    /// Static, so it outlives scene reloads and any script can set it without an instance; Awake
    /// resets it to Processing so a value left from an earlier session is not carried over.
    /// </summary>
    public static InGameState state = InGameState.Processing;

	void Awake()
	{
        state = InGameState.Processing;
        MessageBoxObj.SetActive(true);
		// Each lookup replaces whatever the Inspector assigned, so these fields hold what
		// Helper.GetComponent finds on this object rather than serialized references.
		talkManager = Helper.GetComponent<TalkManager>(gameObject);
		aim = Helper.GetComponent<Aim>(gameObject);
        bgCamera = Helper.GetComponent<BgCamera>(gameObject);
        bgSettor = Helper.GetComponent<BgSettor>(gameObject);
        chooseGun = Helper.GetComponent<ChooseGun>(gameObject);
        cornerBlood = Helper.GetComponent<CornerBlood>(gameObject);
        fireDamagerCalculater = Helper.GetComponent<FireDamageCalulater>(gameObject);
        levelResourceLoader = Helper.GetComponent<LevelResourceLoader>(gameObject);
        gameMockData = Helper.GetComponent<GameMockData>(gameObject);
        grenadeScreen = Helper.GetComponent<GrenadeScreen>(gameObject);
        gunCamera = Helper.GetComponent<GunCamera>(gameObject);
        gunViewControler = Helper.GetComponent<GunViewControler>(gameObject);
        levelManager = Helper.GetComponent<LevelManager>(gameObject);
        meredithLongHit = Helper.GetComponent<MeredithLongHit>(gameObject);
        mistLevel = Helper.GetComponent<MistLevel>(gameObject);
        shootingGun = Helper.GetComponent<ShootingGun>(gameObject);
        endMenuObj = Helper.GetComponent<EndMenuObj>(gameObject);
        loadingTalkManager = Helper.GetComponent<LoadingTalkManger>(gameObject);
        unlockMercenary = Helper.GetComponent<UnlockMercenary>(gameObject);
        levelInfo = Helper.GetComponent<LevelInfo>(gameObject);
        
        shaker = Helper.GetComponent<Shaker>(gameObject);
        gameTouchManager = Helper.GetComponent<GameTouchManager>(gameObject);
        commonPanelManager = Helper.GetComponent<CommonPanelManager>(gameObject);
        inGameUI = Helper.GetComponent<InGameUI>(gameObject);
        alert = Helper.GetComponent<Alert>(gameObject);
		
        // All GunRecharge components are collected, and the loop below keeps the one whose
        // GameObject is named mercenaryRecharge.
        GunRecharge[] rechargeList = Helper.GetComponents<GunRecharge>(gameObject);
		
		ingameTutorial = Helper.GetComponent<CInGameTutorial>(gameObject);
        topbarAdditionNode = Helper.GetComponent<TopbarAdditionPanel>(gameObject);
        comboEffect = Helper.GetComponent<ComboEffect>(gameObject);
		grenadeControl = Helper.GetComponent<GrenadeControl>(gameObject);
		gameStartAlert = Helper.GetComponent<GameStartAlert>(gameObject);
        for(int i = 0 ; i < rechargeList.Length; i++)
        {
            // Exact, case-sensitive match; if several share the name the last one wins, and if
            // none matches, mercenaryGunRecharge keeps its Inspector value.
            if(rechargeList[i].name.Equals("mercenaryRecharge"))
            {
                mercenaryGunRecharge = rechargeList[i];
            }
        }
		
		
		
		// Both nodes are looked up by name under this object.
		poolNode = Helper.GetGameObject(this.gameObject,"PoolNode");
		gunPicNode = Helper.GetGameObject(this.gameObject,"GunPicNode");
        CheckSingleton();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // GetKey is true on every frame the key stays down, so the chosen action can run on
        // consecutive frames; on Android the back button also arrives as Escape.
        if(Input.GetKey(KeyCode.Escape)){
            // Without braces this guard covers only the switch: Escape is ignored while a tutorial
            // runs or its panel is shown, but background audio still updates.
            if( CInGameTutorial.isTutorial == false && ingameTutorial.isCurrentShow() == false)
			switch(state)
            {
            case InGameState.Processing:
				break;
			case InGameState.PauseMenu:
                 inGameUI.pauseMenu.OnClickExit();
                 break;
            // Closing the blood-purchase panel also resumes the level through
            // LevelManager.DoResume.
            case InGameState.BuyGrenadeBlood:
                 inGameUI.inGameBuyGrenadeBlood.Hide();
                 levelManager.DoResume();
                 break;
            case InGameState.BuyGrenadeConfirm:
                 break;
			case InGameState.Game:
                
               	 // During play, Escape acts like the top bar's pause button.
               	 inGameUI.topbar.OnClickPause();
                 break;
			case InGameState.GameEnd:
				break;
			case InGameState.ExitGame:
				break;
            }
				
        }
		
		GameAudioAssist.UpdateBGSound();
		
	}

}
