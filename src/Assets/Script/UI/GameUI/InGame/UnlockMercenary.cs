/*
 * Plays the unlock sequence for a mercenary. Show stores the type and speech, then OnClickOK
 * reveals the matching item, marks that mercenary unlocked in the profile and saves it. Update
 * waits 0.6 seconds before putting the name and speech into the shared common panel and showing
 * its button. Clicking the panel background hides the node and calls gameMockData.ActiveCurrent.
 */
using UnityEngine;

public class UnlockMercenary : MonoBehaviour {
	
	public string talkContent ;
	
	public UILabel nameLabel ;
	
	public UnLockMercenaryItem[] mercenarys ;
	

	
	public GameObject mercenaryNode ;
	
	public GameObject particl ;
	
	private float showWordTime = 0 ;
	
	/// <summary>
	/// These flags and the timer are never reset, so the delayed speech appears only once per
	/// instance.
	/// </summary>
	private bool isFire = false ;
	
	private bool isShowWord = false ;
	
	private string talker ;
	
	private MercenaryType mercenaryType ;
	
	void Awake () {

	}

	public void Show(MercenaryType mercenaryType,string talkContent)
	{
		this.mercenaryType = mercenaryType ;
		this.talkContent = talkContent ;
		OnClickOK() ;
	}
	
	public void OnClickOK()
	{
		particl.SetActive(true);
		mercenaryNode.SetActive(true);
		SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetText(string.Empty);
		SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetClickListener(OnClickBg);
		SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetButtonVisible(true);
		SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetCoverVisible(true);
		SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.ShowLoadingAnimationAndBg();
		
		UnLockMercenaryItem itemBg = null;
		// Indexed by the enum value, so there must be one entry for each MercenaryType.
		itemBg = mercenarys[(int)mercenaryType] ;
		itemBg.Show();
		
		SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetButtonVisible(false);
		isFire = true ;
		
		Profile.mercenary_isLocked[(int)mercenaryType] = false ;
		Profile.UpdateMercenary() ;
	}
	// Update is called once per frame
	void Update () {
		if(isFire)
		{
			if(!isShowWord)
			{
				showWordTime += Time.deltaTime ;
				
				if(showWordTime > 0.6f)
				{
					isShowWord = true ;
					
					SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetNameAndText(string.Empty+ mercenaryType,talkContent) ;
					SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetButtonVisible(true);

				}
			}
		}
	}
	
	public void OnClickBg()
	{
		mercenaryNode.SetActive(false);
		
		// Clears the listener so later panel clicks no longer reach this object.
		SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetClickListener(null);
		
		SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.ActiveCurrent();
	}
}
