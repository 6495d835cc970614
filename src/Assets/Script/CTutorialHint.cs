/*
 * Tutorial hint steps, from dragging and firing to pause and resume.
 */
using UnityEngine;

public enum CTutorialHint {
	DragLeft,
	PressFire,
	PressReload,
	BuyBullet,
	ChangeSensitvie,
	UseGrenade,
	UseBlood,
	ChangeGun,
	PressPause,
	PressResume,
}
