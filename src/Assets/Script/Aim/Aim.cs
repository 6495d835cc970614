using UnityEngine;

// The crosshair: shots leave from its position (ShootingGun); it opens on each shot, stays open while the fire button is held, then settles.
public class Aim : MonoBehaviour
{
	public bool isLongShoot;
	public AimState state = AimState.Damper;
	public CAimStyle style = CAimStyle.Common;

	// The current gun's crosshair, after a gun switch or at the start of the game:
	// guns firing several bullets a shot spread them in an arc, grenade guns lob on a vertical line.
	public void SetGunAim()
	{
		if (GunData.GunBulletOneShot() >= 6)
		{
			style = CAimStyle.BigArc;
		}
		else if (GunData.GunBulletOneShot() > 1)
		{
			style = CAimStyle.SmallArc;
		}
		else if (GunData.gunDamageType() == 1)
		{
			style = CAimStyle.Vertical;
		}
		else
		{
			style = CAimStyle.Common;
		}
		state = AimState.Damper;
	}

	public void Shoot()
	{
		state = AimState.Shooting;
	}

	void Update()
	{
		if (state == AimState.Shooting)
		{
			state = isLongShoot ? AimState.Gain : AimState.Lost;
		}
		else if (state == AimState.Gain && !isLongShoot)
		{
			state = AimState.Lost;
		}
		else if (state == AimState.Lost)
		{
			state = AimState.Damper;
		}
	}
}
