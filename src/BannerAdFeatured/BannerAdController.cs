/*
 * Holds a persistent global handle to the banner ad view and the exit dialog. Exit falls back to
 * the TAG_EXIT message box when the dialog's Show returns false.
 */
using UnityEngine;
using Lantevan.BannerAd;
using Lantevan.Transport;

public class BannerAdController : MonoBehaviour
{
	public static BannerAdController INSTANCE;

	public GameAdShow adShow;
	public FTExitDialogAdLandscape exitDialog;

	private void Awake()
	{
		INSTANCE = this;
		DontDestroyOnLoad(gameObject);
	}

	public void Show ()
	{
		adShow.Show ();
	}
	
	public void Exit ()
	{
		if (!exitDialog.Show ()) {
			MessageBox.INSTANCE.Show(MessageBox.TAG_EXIT,0,0,0);
		}
	}

	public bool isExitDialogShown {
		get{
			return exitDialog.gameObject.activeSelf;
		}
	}

	public void HideExit()
	{
		exitDialog.Hide ();
	}
}
