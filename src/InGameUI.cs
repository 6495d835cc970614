/*
 * Holds the in-game panels and gates clicks by switching UICoverObject. SetClick(false) activates
 * the cover and SetClick(true) deactivates it; PauseMenu calls false before a fade and true once
 * it ends.
 */
using UnityEngine;
public class InGameUI : MonoBehaviour
{
	public PauseMenu pauseMenu;

	public TopBar topbar;

	public SuccessFailControll successFail;

	public InGameBuyGrenadeBlood inGameBuyGrenadeBlood;

	public GameObject UICoverObject;

	public Collider[] allColliders;

	public InGameState inGameMenuState;

	public Camera uiCamera;

	private void Awake()
	{
		// Copies the colliders that Helper.GetComponents returns for this object into
		// allColliders.
		Component[] components = Helper.GetComponents(base.gameObject, typeof(Collider));
		int count = components.Length;
		this.allColliders = new Collider[count];
		for (int i = 0; i < count; i++)
		{
			this.allColliders[i] = (components[i] as Collider);
		}
		this.topbar.gameObject.SetActive(true);
		this.pauseMenu.gameObject.SetActive(false);
	}

	public static void RemoveAllTouchState()
	{
		// Clears UICamera touch state for touch ids 0, 1 and 2.
		UICamera.RemoveTouch(0);
		UICamera.RemoveTouch(1);
		UICamera.RemoveTouch(2);
	}

	public void SetClick(bool tag)
	{
		this.UICoverObject.SetActive(!tag);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
