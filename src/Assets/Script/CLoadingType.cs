using UnityEngine;

/// <summary>
/// Loading screen styles, with and without a bottom bar.
/// </summary>
public enum CLoadingType {
	ShowBgCircle,
	ShowCircle,
	Black,
	ShowBgCircleBottomBar,
	ShowCircleBottomBar,
	ShowBlackBottomBar,
	
	
}
