/*
 * Runs an allied gunner that, once DoStart has run, fires automatically while the level reports
 * live zombies, moving between idle, shoot, reload, hurt, die and revive states. DoStart loads
 * stats for the current upgrade level, builds per-animation frame timings and hooks animation-end
 * callbacks that lead back to idle. Update drives the state machine each frame, and DoShoot
 * rate-limits shots, picks a target and hands an empty clip to DoReload. Damage arrives through
 * CutHp or DoHurt, and DoRevive or ResetHp refill health. Show fades the sprite in, and Update
 * skips all state logic while that fade runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Mercenary : MonoBehaviour
{
    public SeperateAnimation ani;
    /// <summary>
    /// Frame timings per animation sequence, keyed by sequence name and filled in DoStart.
    /// </summary>
    private Dictionary<string, int[]> frameTime;
    /// <summary>
    /// Element-by-element copy of frameTime made by BackUPTimeFrame; it is passed to ani together
    /// with frameTime.
    /// </summary>
    private Dictionary<string, int[]> backUpFrameTime;
    public MercenaryType type;
    public int dmg = 10;
    public float accur;
    public float headShootAccur ;
    public float maxHp = 400;
    public MercenaryState state;
    /// <summary>
    /// Given in seconds after DoStart converts the configured milliseconds.
    /// </summary>
    public float reloadTime = 4;
    public int maxBullet = 10;
    public float fireRate = 4;
    /// <summary>
    /// Minimum seconds between shots, derived from fireRate in DoStart.
    /// </summary>
    private float fireDeltea;
    /// <summary>
    /// Time.time of the last shot attempt, including attempts that only started a reload.
    /// </summary>
    private float lastTime;
    public int currentBullet;
    /// <summary>
    /// Seconds accumulated in the Reload state; reset to 0 when the clip refills.
    /// </summary>
    private float currentReloadTime;
    public float currentHp;
    /// <summary>
    /// Points at the mercenary whose DoStart ran most recently.
    /// </summary>
    public static Mercenary INSTANCE;
    private Transform gunFirePosition;
    public Sprite gunFireAni;
    public float[][] shakeArray = new float[][] { new float[] { 0, -10 }, new float[] { 0, -12 }, new float[] { 0, -11 }, new float[] { 0, -10 }, 
    new float[] { 0, -9 }, new float[] { 0, -8 }, new float[] { 0, -7 }, new float[] { 0, -6 }, 
    new float[] { 0, -5 }, new float[] { 0, -4 }, new float[] { 0, -3 }, new float[] { 0, 0 } };
    private bool isPause;

    private GameObject barPosition;

    /// <summary>
    /// Seconds since the last hit, reset by CutHp and DoHurt and read by the Hurt state.
    /// </summary>
    private float timeCount;

    /// <summary>
    /// Frames left before the muzzle flash is hidden; each shot sets it to 5.
    /// </summary>
    private int showFireCount;

    private Color alphaColor;
    /// <summary>
    /// True while Show's fade-in runs; Update skips everything but UpdateColor then.
    /// </summary>
    private bool isShowAlpha;

    static Dictionary<string, int> kp;
    /// <summary>
    /// Light red tint used for the hurt flash in CutHp.
    /// </summary>
    static Color colorRed = new Color(1, 0.6f, 0.6f, 1);

    

    /// <summary>
    /// While paused, Update still advances the fade-in but freezes the state machine and the
    /// muzzle-flash countdown.
    /// </summary>
    public void SetPause(bool tag)
    {
        this.isPause = tag;
    }

    public void DoShake()
    {
    }

    public void DoStart()
    {
        this.barPosition = Helper.GetGameObject(this.gameObject, "barPosition");
        // Stored levels start at 1, so they map to property indexes from 0: a stored level of 3
        // reads property[2], and 0 or below is clamped to 0.
        int level = Profile.mercenary_level[(int)type] - 1;
        if (level < 0)
        {
            level = 0;
        }
        CMercenaryProperty property = (BaseGameData.INSTANCE().mercenary.datas[((int)this.type)].property[level]);
        this.fireRate = property.frate;
        this.dmg = property.damage;
        this.maxHp = property.survive;
        this.currentHp = this.maxHp;
        this.maxBullet = property.clipBullet;
                // Converts milliseconds to seconds, e.g. 2500 becomes 2.5.
                this.reloadTime = property.reloadTime / 1000f;
        INSTANCE = this;
        this.currentBullet = this.maxBullet;
        this.gunFireAni.gameObject.SetActive(false);
        this.gunFireAni.Refresh();
        ani.dics["shoot"] = SeperateAnimation.CAnimation.STAY;
        ani.dics["hurt"] = SeperateAnimation.CAnimation.STAY;
        ani.dics["die"] = SeperateAnimation.CAnimation.STAY;
        ani.dics["revive"] = SeperateAnimation.CAnimation.STAY;

        // With fireRate in milliseconds, a rate of 250 gives a 0.25 s gap between shots.
        this.fireDeltea = this.fireRate / 1000;
        this.currentHp = this.maxHp;
        this.frameTime = new Dictionary<string, int[]>();
        this.backUpFrameTime = new Dictionary<string, int[]>();
        // A type without a case leaves frameTime empty.
        switch (type)
        {
            case MercenaryType.Leila:
                int[] hurt = new int[] { 8, 8, 8 };
                int[] shoot = new int[] { 8 };
                int[] idle = new int[] { 10};
                int[] die = new int[] { 8, 8, 8, 8 };
                int[] revive = new int[] { 8, 8, 8, 8 };
                frameTime.Add("hurt", hurt);
                frameTime.Add("shoot", shoot);
                frameTime.Add("idle", idle);
                frameTime.Add("die", die);
                frameTime.Add("revive", revive);
                break;
            case MercenaryType.Gurney:
                hurt = new int[] { 8 };
                shoot = new int[] { 8 };
                idle = new int[] { 10 };
                die = new int[] { 8, 8, 8 };
                revive = new int[] { 8, 8, 8 };
                frameTime.Add("hurt", hurt);
                frameTime.Add("shoot", shoot);
                frameTime.Add("idle", idle);
                frameTime.Add("die", die);
                frameTime.Add("revive", revive);
                break;
            case MercenaryType.Hereiti:
                hurt = new int[] { 8 };
                shoot = new int[] { 8 };
                idle = new int[] { 10 };
                die = new int[] { 8, 8, 8 };
                revive = new int[] { 8, 8, 8 };
                frameTime.Add("hurt", hurt);
                frameTime.Add("shoot", shoot);
                frameTime.Add("idle", idle);
                frameTime.Add("die", die);
                frameTime.Add("revive", revive);
                break;
            case MercenaryType.Jagota:
                hurt = new int[] { 8 };
                shoot = new int[] { 12 };
                idle = new int[] { 10 };
                die = new int[] { 8, 8, 8 };
                revive = new int[] { 8, 8, 8 };
                frameTime.Add("hurt", hurt);
                frameTime.Add("shoot", shoot);
                frameTime.Add("idle", idle);
                frameTime.Add("die", die);
                frameTime.Add("revive", revive);
                break;
        }

        // Must run after frameTime is filled. It uses Dictionary.Add, so a second call on the same
        // instance would throw on duplicate keys.
        BackUPTimeFrame();
        ani.SetTimeFrames(frameTime, backUpFrameTime);
        // After "shoot", only the idle animation plays and the state stays Shoot, so Update keeps
        // firing. "hurt" and "revive" go through DoIdle, which also resets the state. "die" has no
        // case, so the death animation ends without any state change.
        ani.delegateSequenceEnd = (s) =>
        {
            switch (s)
            {
                case "shoot":
                    ani.Play("idle");
                    break;
                case "hurt":
                    this.DoIdle();
                    break;
                case "revive":
                    this.DoIdle();
                    break;
            }
        };
        ani.Play("idle");
        this.ChangeState(MercenaryState.Idle);
        // The mercenary starts fully transparent until Show fades it in.
        this.alphaColor = Color.white;
        alphaColor.a = 0;
        ani.color = alphaColor;
    }

    public void ChangeState(MercenaryState newState)
    {
        this.state = newState;
    }

    /// <summary>
    /// Takes the absolute value, so 30 and -30 both remove 30 hp. Unlike DoHurt, it plays "die"
    /// again even if the mercenary is already dead.
    /// </summary>
    public void CutHp(float damage)
    {
        // Restarting the timer makes the Hurt state last 0.8 s from the latest hit.
        this.timeCount = 0;
        this.currentHp -= Mathf.Abs(damage);

        if (this.currentHp > 0)
        {
            this.ChangeState(MercenaryState.Hurt);
            this.ani.setMultiImage(true, 5, colorRed, 0.8f);
        }
        else
        {
            this.ChangeState(MercenaryState.Die);
            ani.Play("die");
        }
        InGameRoot.instance.inGameUI.topbar.SetMerHp();
    }

    public void BackUPTimeFrame()
    {
        // Copies each array so that later edits to frameTime entries leave the backup unchanged.
        Dictionary<string, int[]>.KeyCollection c = this.frameTime.Keys;
        foreach (string s in c)
        {
            int[] dOld;
            this.frameTime.TryGetValue(s, out dOld);
            int len = dOld.Length;
            int[] dNew = new int[len];
            for (int i = 0; i < len; i++)
            {
                dNew[i] = dOld[i];
            }
            this.backUpFrameTime.Add(s, dNew);
        }
    }

	// Update is called once per frame
	void Update () {
        // The fade advances first so it continues while paused. During the fade, the return below
        // also stops the muzzle-flash countdown.
        this.UpdateColor();
        if (this.isShowAlpha)
        {
            return;
        }
        if (this.isPause)
        {
            return;
        }
        switch (this.state)
        {
            case MercenaryState.Die:
                break;
            case MercenaryState.Hurt:
                this.timeCount += Time.deltaTime;
                // After 0.8 s the mercenary returns to idle and the hurt tint is cleared to white.
                if (timeCount > 0.8f)
                {
                    this.ChangeState(MercenaryState.Idle);
                    ani.Play("idle");
                    ani.color = Color.white;
                }
                break;
            case MercenaryState.Idle:
                if (InGameRoot.instance.levelManager.currentLevel.isZombieExistEffective())
                {
                    this.DoShoot();
                }
                break;
            case MercenaryState.Reload:
                this.currentReloadTime += Time.deltaTime;
                // With a reloadTime of 2.5, the clip refills on the first frame where the
                // accumulated delta exceeds 2.5 s.
                if (this.currentReloadTime > this.reloadTime)
                {
                    this.currentBullet = this.maxBullet;
                    this.currentReloadTime = 0;
                    ani.Play("idle");
                    this.ChangeState(MercenaryState.Idle);
                }
                break;
            case MercenaryState.Shoot:
                if (!InGameRoot.instance.levelManager.currentLevel.isZombieExistEffective())
                {
                    this.DoIdle();
                }
                else
                {
                    this.DoShoot();
                }
                break;
        }
        // The countdown is in frames, not seconds, so the flash stays visible longer at lower
        // frame rates.
        if (this.showFireCount > 0)
        {
            --this.showFireCount;
            if (this.showFireCount == 0)
            {
                this.gunFireAni.gameObject.SetActive(false);
            }
        }
	}

    public void Show()
    {
        // The fade starts from alphaColor's current alpha, which DoStart sets to 0.
        this.isShowAlpha = true;
        ani.isSecondImageOn = false;
        ani.color = alphaColor;
    }

    public void UpdateColor()
    {
        if (this.isShowAlpha)
        {
            // Alpha rises by 2 per second, so a fade from 0 takes about half a second.
            alphaColor.a += Time.deltaTime*2;
            if (alphaColor.a > 1)
            {
                alphaColor.a = 1;
                this.isShowAlpha = false;
            }
            ani.color = alphaColor;
        }
    }

    public void DoShoot()
    {
        // Calls arriving before fireDeltea has passed do nothing, so Update can call this every
        // frame.
        if (Time.time - this.lastTime > this.fireDeltea)
        {
            this.lastTime = Time.time;
            // A shot attempt on an empty clip only switches to Reload; no bullet fires on that
            // attempt.
            if (this.currentBullet <= 0)
            {
                this.DoReload();
            }
            else
            {
                if (this.state != MercenaryState.Shoot)
                {
                    this.ChangeState(MercenaryState.Shoot);
                }

                this.gunFireAni.SetColor(1, 1, 1, 1);
                this.gunFireAni.gameObject.SetActive(true);
                this.showFireCount = 5;
                ani.Play("shoot");
                AudioManager.INSTANCE.Play("gun_shoot_mercenaryleilia", Vector3.zero, 0.5f);
                ani.setMultiImage(true, 3, Color.white, 0.5f);
                float rand = UnityEngine.Random.Range(0f, 1f);
                Vector3 targetPoint = Vector3.one;
                Vector3 crossPoint = Vector3.zero;
                bool isLand = false;
                bool isSucc = false;
                // An accur of 0.7 sends about 70% of shots at a target; the rest strike the
                // background.
                if (rand < this.accur)
                {
                    int l = InGameRoot.instance.levelManager.currentLevel.objectList.Count;

                    // Scans from the end of objectList, and the first enemy hit or thrown object
                    // found stops the scan.
                    for (int k = l - 1; k >= 0; k--)
                    {
                        AbsGameObject obj = InGameRoot.instance.levelManager.currentLevel.objectList[k];
                        if (obj.category == GeneralCategory.ENEMY)
                        {
                            AbsEnemy ae = obj as AbsEnemy;
                            if (ae.enemyUpdater.state == EnemyState.TRANS_VISIABLE)
                            {
                                // Enemies in this state are skipped entirely.
                                continue;
                            }

                            crossPoint = ae.leftBottomPoint;
                            --crossPoint.z;
                            isLand = false;
                            // Enemies in the excluded states take no damage and don't stop the
                            // scan, but crossPoint keeps their position unless a later object
                            // overwrites it.
                            if (ae.enemyUpdater.state != 21 && ae.enemyUpdater.state != EnemyState.NORMAL_DYE)
                            {

                                if (this.isHeadShot())
                                {
                                    targetPoint = ae.ShowMerHeadShot(this.dmg);
                                }
                                else
                                {
                                    targetPoint = ae.ShowMerBodyShot(this.dmg);
                                }
                                isSucc = true;
                                break;
                            }
                        }
                        else if (obj.category == GeneralCategory.THROW_THING)
                        {
                            ThrowObject to = obj as ThrowObject;
                            // Only flying thrown objects take damage, but any thrown object
                            // reached ends the scan. An object that is not flying leaves isSucc
                            // false, so the background hit below then replaces crossPoint.
                            if (to.state == ThrowObject.STATE_FLY_DOWN || to.state == ThrowObject.STATE_FLY_UP)
                            {
                                to.cutHp(this.dmg, true, DamageType.BulletShoot);
                                isSucc = true;
                            }
                            crossPoint = to.leftBottomPoint;
                            crossPoint.z -= 2;
                            isLand = false;
                            break;
                        }
                    }
                    // If nothing was hit, the shot lands on a random background point, and
                    // material type 1 selects the land impact effect.
                    if (!isSucc)
                    {
                        targetPoint = InGameRoot.instance.levelManager.ShowBackGroundRandomHit();
                        crossPoint = TrianglePlane.crossPoint;
                        isLand = MapBorderManager.INSTANCE.currentMapBorder.currentMatrialType == 1;
                    }
                }
                else
                {
                    targetPoint = InGameRoot.instance.levelManager.ShowBackGroundRandomHit();
                    crossPoint = TrianglePlane.crossPoint;
                    isLand = MapBorderManager.INSTANCE.currentMapBorder.currentMatrialType == 1;
                }
                // Forces z to be non-negative before the effect is placed.
                crossPoint.z = Mathf.Abs(crossPoint.z);
                ShootEffect egt = null;
                switch (type)
                {
                    // Jagota's shot also applies area damage at crossPoint through
                    // calculateExplosion, using dmg.
                    case MercenaryType.Jagota:
                        if (isLand)
                        {
                            egt = Pool.INSTANCE.GetItem("grenadeland").GetComponent<ShootEffect>();
                        }
                        else
                        {
                            egt = Pool.INSTANCE.GetItem("grenadeair").GetComponent<ShootEffect>();
                        }
                        ShootingGun.calculateExplosion(crossPoint, true, 10, 100, dmg);
                        break;
                    default:
                        if (isLand)
                        {
                            egt = Pool.INSTANCE.GetItem("bulletland").GetComponent<ShootEffect>();
                        }
                        else
                        {
                            egt = Pool.INSTANCE.GetItem("bulletair").GetComponent<ShootEffect>();
                        }
                        break;
                }

                // The pooled effect is initialised, then shown at crossPoint and aimed toward
                // targetPoint.
                egt.getInitInfoOnce();
                egt.show(crossPoint.x, crossPoint.y, crossPoint.z, targetPoint);

                // The bullet is counted only after the effect is shown, and the top bar's bullet
                // display is refreshed.
                this.currentBullet -= 1;
                InGameRoot.instance.inGameUI.topbar.RefreshMerGunBullet();
            }
        }
    }

    /// <summary>
    /// An independent roll: a headShootAccur of 0.2 gives about a 20% head-shot chance.
    /// </summary>
    public bool isHeadShot()
    {
        return UnityEngine.Random.Range(0f, 1f) < this.headShootAccur;
    }

    /// <summary>
    /// Starts the UI bar over reloadTime. Update refills the clip once the Reload state has run
    /// that long.
    /// </summary>
    public void DoReload()
    {
        InGameRoot.instance.inGameUI.topbar.mercenaryBulletBar.SetValue(1, this.reloadTime);
        this.ChangeState(MercenaryState.Reload);
    }

    public void DoIdle()
    {
        ani.Play("idle");
        this.ChangeState(MercenaryState.Idle);
    }

    /// <summary>
    /// hpCut is added, so callers pass a negative amount: -50 on 400 hp leaves 350. The state check
    /// keeps a dead mercenary from replaying the death.
    /// </summary>
    public void DoHurt(float hpCut)
    {
        this.currentHp += hpCut;
        if (this.currentHp <= 0)
        {
            if (this.state != MercenaryState.Die)
            {
                this.DoDie();
            }
        }
        else
        {
            this.timeCount = 0;
            ani.Play("hurt");
            this.ChangeState(MercenaryState.Hurt);
        }
    }

    public void DoDie()
    {
        ani.Play("die");
        this.ChangeState(MercenaryState.Die);
    }

    /// <summary>
    /// Update has no Revive case, so the mercenary stays inactive until the revive animation ends
    /// and its callback calls DoIdle.
    /// </summary>
    public void DoRevive()
    {
        ani.Play("revive");
        this.ChangeState(MercenaryState.Revive);
        this.currentHp = maxHp;
        InGameRoot.instance.inGameUI.topbar.SetMerHp();
        ani.color = Color.white;
    }

    /// <summary>
    /// Refills health and updates the top bar without changing the state or the animation.
    /// </summary>
    public void ResetHp()
    {
        this.currentHp = this.maxHp;
        InGameRoot.instance.inGameUI.topbar.SetMerHp();
    }
}
