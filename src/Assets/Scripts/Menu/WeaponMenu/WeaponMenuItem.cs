/*
 * One tile in the weapon grid, bound to a single gun by gunType. Refresh redraws it from GunData
 * and Profile: faded grey when locked or not owned, white with a level string once owned, plus a
 * sign when equipped. Clicks pass the gun type to clickDelegate, which the menu uses to select it,
 * and SetCheck and ReleaseCheck toggle the corner mark showing the selection.
 */
using UnityEngine;

public class WeaponMenuItem : MonoBehaviour
{
	public GunType gunType;
	public UISprite spriteBg;
	public UISprite spriteWeapon;
	public UISprite spriteLock;
	public GameObject corner;
	public UILabel labelName;
	public UISprite spriteSign;
	public UILabel labelLevel;
	
	/// <summary>
	/// Background alpha at rest and while pressed.
	/// </summary>
	private const float upAlpha = 0.1f;
	private const float downAlpha = 0.3f;
	
	[HideInInspector]
	public bool isChecked;
	public GunTypeDelegate clickDelegate;
	
	private void Awake()
	{
		spriteBg.alpha = upAlpha;
	}
	
	public void Refresh()
	{
		int gunIndex = (int)gunType;
		int curLevel = GunData.GetGunLevel(gunIndex);
		bool isLocked = GunData.IsGunLocked(gunIndex);
		bool isEquiped = Profile.isGunEquiped(gunIndex);
		
		//default
		labelName.transform.localPosition = new Vector3(-85f, -56f, -10f);
		labelName.transform.localScale = new Vector3(26f, 26f, 1f);
		
		string levelString = string.Empty;
		// Locked and not-owned tiles share the faded grey look; only the lock sprite tells them
		// apart.
		if (isLocked)
		{
			spriteLock.gameObject.SetActive(true);
			spriteWeapon.color = new Color(0.5f, 0.5f, 0.5f, downAlpha);
			labelName.color = new Color(0.5f, 0.5f, 0.5f, downAlpha);
			labelName.text = Constants.WEAPON_NAMES[gunIndex].ToLower();
		}
		else if (curLevel <= 0)
		{
			spriteLock.gameObject.SetActive(false);
			spriteWeapon.color = new Color(0.5f, 0.5f, 0.5f, downAlpha);
			labelName.color = new Color(0.5f, 0.5f, 0.5f, downAlpha);
			labelName.text = Constants.WEAPON_NAMES[gunIndex].ToLower();
		}
		else if (curLevel < 6)
		{
			spriteLock.gameObject.SetActive(false);
			spriteWeapon.color = Color.white;
			labelName.color = Color.white;
			labelName.text = Constants.WEAPON_NAMES[gunIndex].ToLower();
			levelString = getLevelString(curLevel);
		}
		else
		{
			spriteLock.gameObject.SetActive(false);
			spriteWeapon.color = Color.white;
			labelName.color = Color.white;
			labelName.text = Constants.WEAPON_NAMES[gunIndex].ToLower();
			levelString = getLevelString(curLevel);
		}
		labelLevel.text = levelString;
		
		if (isEquiped)
		{
			spriteSign.gameObject.SetActive(true);
		}
		else
		{
			spriteSign.gameObject.SetActive(false);
		}
	}
	
	public void SetCheck()
	{
		corner.SetActive(true);
		isChecked = true;
		
		// ShowWeaponHelp is called on every selection.
		HelpController.ShowWeaponHelp();
	}
	
	public void ReleaseCheck()
	{
		corner.SetActive(false);
		isChecked = false;
	}

	private void OnClick()
	{
		if (clickDelegate != null)
		{
			clickDelegate(gunType);
		}
		AudioManager.INSTANCE.Play("select");
	}
	
	/// <summary>
	/// Background alpha goes to 0.3 while held and back to 0.1 on release.
	/// </summary>
	private void OnPress(bool isDown)
	{
		if (isDown)
		{
			spriteBg.alpha = downAlpha;
		}
		else
		{
			spriteBg.alpha = upAlpha;
		}
	}
	
	/// <summary>
	/// Builds one "s" per level, e.g. level 3 gives "sss"; zero or a negative level gives an empty
	/// string.
	/// </summary>
	private string getLevelString(int level)
	{
		string str = string.Empty;
		while (level-- > 0)
		{
			str += "s";
		}
		return str;
	}
	
	public delegate void GunTypeDelegate(GunType type);
}
