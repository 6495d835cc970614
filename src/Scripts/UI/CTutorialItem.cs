/*
 * Represents one tutorial hint panel that CInGameTutorial shows and hides by its hint value. Show
 * activates the panel, moves its icon under the in-game tutorial node and attaches a new
 * typewriter effect to the label. Hide puts the icon back under its saved parent. While counting
 * is enabled, Update sets isTimeOut after six seconds so the manager can hide the panel.
 */
using UnityEngine;

public class CTutorialItem : IgnoreTimeScale 
{
    public CTutorialHint hint;
    public UILabel showLabel;
    public bool isCoutingTip ;
    public bool isTimeOut = false;
    public float timeCount;
    public GameObject uiIcon;

    private bool isCurrentCount = false;
    private TypewriterEffectNoTimeScale typeWriter;
    private Transform preParent;
    private UIWidget[] widgets = null;
    public void Show()
    {
        isCurrentCount = true;
        timeCount = 0;
        gameObject.SetActive(true);
        isTimeOut = false;
        if (uiIcon != null)
        {
            // The old parent is saved for Hide, and ParentHasChanged tells each NGUI widget about
            // its new parent.
            preParent = uiIcon.transform.parent;
            widgets = Helper.GetComponents<UIWidget>( uiIcon );
            uiIcon.transform.parent = SingletonMonoBehaviour<InGameRoot>.instance.InGameTutorialNode.transform;
            for( int i = 0 ;i < widgets.Length ;i++)
            {
                widgets[i].ParentHasChanged();
            }
			Vector3 pos = uiIcon.transform.localPosition;
			pos.z = 0;
			uiIcon.transform.localPosition = pos;
        }
        if (showLabel != null)
        {
            // Any earlier typewriter is destroyed, so the label carries only one such component at
            // a time.
            if (typeWriter != null)
                Destroy(typeWriter);
            typeWriter = showLabel.gameObject.AddComponent<TypewriterEffectNoTimeScale>();
            typeWriter.charsPerSecond = 60;
        }
    }
    public void Hide()
    {
        if (uiIcon != null && preParent != null)
        {
            uiIcon.transform.parent = preParent;
            // The icon returns at local zero, not at the position it had before Show.
            uiIcon.transform.localPosition = Vector3.zero;
            if(widgets!=null)
            for (int i = 0; i < widgets.Length; i++)
            {
                widgets[i].ParentHasChanged();
            }
        }
        gameObject.SetActive(false);
    }
	void Update()
	{
		if(isCoutingTip && isCurrentCount)
		{
			UpdateRealTimeDelta();
			timeCount += realTimeDelta;
			// Six seconds after Show, counting stops and isTimeOut is set; the next Show clears
			// both.
			if(timeCount > 6)
			{
				timeCount = 0;
				isCurrentCount = false;
                isTimeOut = true;
			}
		}
	}
}
