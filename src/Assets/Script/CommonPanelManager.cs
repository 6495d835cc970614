/*
 * Drives a dialogue panel that prints text with a typewriter effect, switches between a loading
 * animation and a map background, and forwards next and skip button clicks to callbacks the caller
 * sets. IsBgLoaded decides which loading view the Show methods pick. The text methods share one
 * typeWriter component: each new line replaces it, and a next click finishes it before clickAction
 * can run.
 */
using UnityEngine;
 
using System;
 
public class CommonPanelManager : MonoBehaviour {
	public UILabel label;
	public UILabel labelName;
	public GameObject button;
	public Collider buttonCollider;
	public GameObject loadingAnimationAndBg;//gun icon absolutely
	public GameObject mapBg;//black bg,road,monsters
	public Sprite left;
	public Sprite right;
	/// <summary>
	/// Kept after it runs, so every later next click calls it again until SetClickListener replaces
	/// it.
	/// </summary>
	System.Action clickAction ;
	/// <summary>
	/// Runs once: OnClickSkip clears it afterwards, so a second skip click does nothing until
	/// SetSkipAction is called again.
	/// </summary>
	System.Action skipAction ;
	public GameObject blueCover;
	public GameObject blackCover;
	public IconControlers iconControlers;
	public IconControlers mapBgIconControllers;
	public GameObject skipbutton;
	TypewriterEffect typeWriter;
	GameObject sceneAdd;
	public GameObject bottomObject;
	public void SetVisible(bool tag)
	{
		if(tag)
			{
				if(!gameObject.activeInHierarchy)
				gameObject.SetActive(true);
			}
			else
			{
			  if(gameObject.activeInHierarchy)
				gameObject.SetActive(false);
			}
	}

	public void SetButtonVisible(bool tag)
	{
		button.SetActive(tag);
	}

	public void SetCanClick(bool tag)
	{
		buttonCollider.enabled = tag;
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void SetBg(MapType type)
	{
		left.SetImageRegion(SingletonMonoBehaviour<InGameRoot>.instance.bgSettor.currentData.regionLeft);
		right.SetImageRegion(SingletonMonoBehaviour<InGameRoot>.instance.bgSettor.currentData.regionRight);

		// Parents the new scene object under mapBg on the InGameUI layer at local position
		// (0,0,-10) with no rotation.
		sceneAdd = SingletonMonoBehaviour<InGameRoot>.instance.bgSettor.CreateSceneObject(type);
		Helper.SetChildLayer(sceneAdd,"InGameUI");
		sceneAdd.transform.parent = mapBg.transform;
		sceneAdd.transform.localPosition = Vector3.back * 10;
		sceneAdd.transform.localRotation = Quaternion.identity;
	}
	public 	bool IsBgLoaded =false;
	public void ClearText()
	{
		labelName.text = string.Empty;
		label.text = string.Empty;
	}
	public void SetText(string text) {
        labelName.text = string.Empty;
        label.text = text;
	}


	 
	 public void SetCoverVisible(bool tag)
	 {
		bottomObject.SetActive(true);
	 }
	 public void SetNameAndText(string name,string text)
	 {
	 	// Pads the text with spaces that cover the printed width of the name, rounding up. A name
	 	// 60 units wide with 8-unit spaces gives count 7.5, and the loop runs for i = 0..7, adding
	 	// 8 spaces.
	 	float width = labelName.font.CalculatePrintedSize(name,true,UIFont.SymbolStyle.None).x*labelName.transform.localScale.x;
		float spaceWidth = label.font.CalculatePrintedSize(" ",true,UIFont.SymbolStyle.None).x*label.transform.localScale.x;
		float count = width/spaceWidth;
		string space = string.Empty;
		for (int i = 0; i < count; i++)
	 	{
	 		space += " ";
	 	}
	 	// SetTextWithType clears labelName, so the name has to be set after it.
	 	SetTextWithType(space + ":" + text);
		SetNameText(name);
	 }
	public void SetNameText(string text)
	{
		labelName.text = text;
	}

	public void SetTextWithType(string text)
	{
		labelName.text = string.Empty;

		label.gameObject.SetActive(true);
		// Only one typewriter runs at a time, so the old one is destroyed before a new one starts
		// printing the new text.
		if (typeWriter != null)
			GameObject.Destroy(typeWriter);

		label.text = text;
		label.pivot = UIWidget.Pivot.TopLeft;
		typeWriter = label.gameObject.AddComponent<TypewriterEffect>();
		typeWriter.charsPerSecond = TalkManager.typeSpeed;
	}
	public void ShowMapBg()
	{
		loadingAnimationAndBg.SetActive(false);
		mapBg.SetActive(true);
	}
	public void ShowLoadingCircle(){
		loadingAnimationAndBg.SetActive(true);
		mapBg.SetActive(false);
		iconControlers.Show();
	}

	public void ShowCircleOnMapBg()
	{
		mapBgIconControllers.gameObject.SetActive(true);
		mapBgIconControllers.Show();
	}

	public void ShowCover()
	{
		bottomObject.SetActive(true);
	}

	 

	public void ShowButton()
	{
		button.SetActive(true);
	}

	public void ShowMapBgLoadingIcon()
	{
		if (!IsBgLoaded)//init
		{
			mapBgIconControllers.gameObject.SetActive(false);
		}
		else //above pre line animation
		{
			mapBgIconControllers.gameObject.SetActive(true);
			mapBgIconControllers.Show();
		}
	}

	public void DismissMapBgLoadingIcon()
	{
		mapBgIconControllers.gameObject.SetActive(false);
	}
	/// <summary>
	/// Works like ShowMapBgLoadingIcon: the full loading view with its icons until IsBgLoaded is
	/// set, and the map background after that.
	/// </summary>
	public void ShowLoadingAnimationAndBg()
	{
		if (!IsBgLoaded)  //with gun
		{
			loadingAnimationAndBg.SetActive(true);
			mapBg.SetActive(false);
			iconControlers.Show();
		}
		else //above pre line animation
		{
			loadingAnimationAndBg.SetActive(false);
			mapBg.SetActive(true);
		}
	}
 
	public void HideAllItem()
	{
		loadingAnimationAndBg.SetActive(false);
		mapBg.SetActive(false);
		SetCoverVisible(false);
		mapBgIconControllers.gameObject.SetActive(false);

		bottomObject.SetActive(false);
		button.SetActive(false);
	}

	public void SetClickListener(System.Action act)
	{
		clickAction = act;
	}
	public void SetSkipAction(System.Action action)
	{
		skipAction = action;
	}
	void OnClickSkip()
	{
		AudioManager.INSTANCE.Play("blue_btn");
		if (skipAction != null)
		{
			skipAction();
		}
		skipAction = null;
	}
	void OnClickNext()
	{
		AudioManager.INSTANCE.Play("blue_btn");
		// While a typewriter is referenced, a click only completes the printing. clickAction runs
		// only when no typewriter is referenced.
		if (typeWriter != null)
		{
			typeWriter.Finish();
		}
		else if (clickAction != null)
		{
			clickAction();
		}
	}
}
