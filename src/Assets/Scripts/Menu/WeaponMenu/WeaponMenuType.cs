/// <summary>
/// The weapon menu's two gun sets: EVO is 0, TALOS 1, matching Constants.WEAPONMENU_SELECTED_TYPE.
/// </summary>
public enum WeaponMenuType {
	EVO,
	TALOS,
}
