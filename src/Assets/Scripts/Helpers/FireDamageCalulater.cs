/*
 * Runs a burst-fire weapon cycle. addInfernoDamage only sets a flag, and Update handles it on the
 * next frame. There, when no damage ticks are pending, it spends one clip bullet and arms two
 * damage ticks. Update then applies half the gun damage per fire-rate interval. Once the ticks run
 * out, it fades the gun light and the looping sound and stops the fire effect. The fire effect
 * stays on for at least half a second after it starts. The gun light state is shared between
 * Update and UpdateGunLight.
 */
using UnityEngine;

public class FireDamageCalulater : MonoBehaviour
{
	private bool isStarted;

	private float intensity;

	private float volume;

	private AudioSource _source;

	private CShowDismissState lightState = CShowDismissState.Dismiss;

	private float interval;

	private float minDamage;

	private int count;

	private float timeCount;

	private float fireBeginTime;

	private float fireExistTime;

	private bool isFireLast;

	private bool isAddInfernoDamage;

	public FireDamageCalulater()
	{
	}

	private void Awake()
	{
		this.volume = 0f;
	}

	/// <summary>
	/// Starts the looping sound on first access, at the volume set in Awake (0), and reuses it
	/// afterwards. Its volume is then driven by the light intensity.
	/// </summary>
	private AudioSource source
	{
		get
		{
			if (this._source == null)
			{
				this._source = AudioManager.INSTANCE.Play("gun_shoot_inferno", Vector3.zero, this.volume, true);
			}
			return this._source;
		}
	}

	public void addInfernoDamage()
	{
		this.isAddInfernoDamage = true;
	}

	public void UpdateGunLight()
	{
		if (this.lightState != CShowDismissState.Dismissing)
		{
			if (this.lightState == CShowDismissState.Showing)
			{
				// The intensity rises at 2 per second, so it reaches 4 after about 2 s, and volume
				// = intensity / 4 stays within 0 to 1. The Show and Dismiss states leave the light
				// untouched.
				this.intensity += Time.deltaTime * 2f;
				if (this.intensity > 4f)
				{
					this.lightState = CShowDismissState.Show;
				}
				if (this.source != null)
				{
					this.source.volume = this.intensity / 4f;
				}
				InGameRoot.instance.chooseGun.currentGun.gunLight.intensity = this.intensity;
			}
		}
		else
		{
			// The intensity falls at 4 per second, so fading from 4 takes about 1 s. Below 0, the
			// light's parent object is hidden.
			this.intensity -= Time.deltaTime * 4f;
			if (this.intensity < 0f)
			{
				InGameRoot.instance.chooseGun.currentGun.gunLight.transform.parent.gameObject.SetActive(false);
				this.lightState = CShowDismissState.Dismiss;
			}
			if (this.source != null)
			{
				this.source.volume = this.intensity / 4f;
			}
			InGameRoot.instance.chooseGun.currentGun.gunLight.intensity = this.intensity;
		}
	}

	private float CustomGameObjectFilter(AbsGameObject obj)
	{
		float result = 0f;
		// Returns 1 for an enemy or boss whose leftBottomPoint.z is at most 10, and 0 for
		// everything else.
		if (obj.category == GameObjectCategory.enemy || obj.category == GameObjectCategory.Boss)
		{
			if (obj.leftBottomPoint.z <= 10f)
			{
				result = 1f;
			}
		}
		return result;
	}

	public void CostEnemyDamage()
	{
		// minDamage is set in Update before any tick, so each tick deals half the gun damage.
		InGameRoot.instance.levelManager.currentLevel.CutSpecifyEnemyHp(this.minDamage, new AbsGameObjectFilter(this.CustomGameObjectFilter), DamageType.FireShoot);
	}

	public void Stop()
	{
		InGameRoot.instance.chooseGun.currentGun.StopFire();
	}

	private void Update()
	{
		if (this.isAddInfernoDamage)
		{
			this.isAddInfernoDamage = false;
			bool isFireStarted = InGameRoot.instance.chooseGun.currentGun.StartFire();
			if (isFireStarted)
			{
				this.fireBeginTime = Time.time;
				this.isFireLast = false;
				this.timeCount = 0f;
			}
			// New stats are taken only once the previous two ticks are spent, so repeated triggers
			// during a burst restart the fire effect without using a bullet. Example: a fire rate
			// of 200 gives an interval of 0.2 s, and a damage of 50 gives 25 per tick, or 50 per
			// bullet.
			if (!InGameRoot.instance.levelManager.isPause && this.count <= 0)
			{
				this.interval = GunData.gunFireRate() / 1000f;
				this.minDamage = GunData.gunDamage() / 2f;
				this.count = 2;
				InGameRoot.instance.inGameUI.topbar.SetPreScale();
				GunData.gunClipBullet--;
				InGameRoot.instance.aim.Shoot();
				InGameRoot.instance.inGameUI.topbar.CheckBuyBulletDamp();
				InGameRoot.instance.inGameUI.topbar.RefreshGunBullet();
				RuntimeProfile.missionBulletCost++;
			}
			// The light is reset to 0 and shown only if it is not already rising or fully shown.
			if (this.lightState != CShowDismissState.Showing && this.lightState != CShowDismissState.Show)
			{
				InGameRoot.instance.chooseGun.currentGun.gunLight.intensity = 0f;
				InGameRoot.instance.chooseGun.currentGun.gunLight.transform.parent.gameObject.SetActive(true);
				this.lightState = CShowDismissState.Showing;
			}
		}
		if (!InGameRoot.instance.levelManager.isPause)
		{
			this.timeCount += Time.deltaTime;
			if (this.timeCount > this.interval)
			{
				// Subtracting the interval, rather than zeroing the timer, carries the leftover
				// time into the next tick.
				this.timeCount -= this.interval;
				if (this.count > 0)
				{
					this.count--;
					this.CostEnemyDamage();
					this.isStarted = true;
				}
				else if (this.isStarted)
				{
					this.lightState = CShowDismissState.Dismissing;
					this.isStarted = false;
					// If firing began 0.3 s ago, fireExistTime becomes 0.2, and the block below
					// stops the fire after those 0.2 s.
					if (Time.time - this.fireBeginTime > 0.5f)
					{
						InGameRoot.instance.chooseGun.currentGun.StopFire();
					}
					else
					{
						this.fireExistTime = 0.5f - (Time.time - this.fireBeginTime);
						this.isFireLast = true;
					}
				}
			}
			if (this.isFireLast)
			{
				this.fireExistTime -= Time.deltaTime;
				if (this.fireExistTime < 0f)
				{
					this.isFireLast = false;
					InGameRoot.instance.chooseGun.currentGun.StopFire();
				}
			}
			this.UpdateGunLight();
		}
	}
}
