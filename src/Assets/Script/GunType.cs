/*
 * Lists gun kinds; Error is -1, and TALOS_LASER shares TalosSpark's underlying value.
 */
using UnityEngine;

public enum GunType
{
	Error = -1,
	EvoStriker,
	EvoTalon,
	EvoCyclone,
	EvoTyphoon,
	EvoQuake,
	EvoTremor,
	EvoNova,
	TalosSpark,
	TalosTesla,
	TalosLightning,
	TalosThunder,
	TalosSprite,
	TalosInferno,
	TalosElectra,
	AAX,
	TALOS_LASER = TalosSpark,
}
