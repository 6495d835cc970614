/*
 * Runs the shared lifecycle of a pooled enemy: its setup on start, speed, HP and damage by speed
 * type, hit testing against per-frame head and body outlines, damage with its visual and audio
 * feedback, and death. BaseOnStart resets the enemy each time it is taken from the pool and
 * registers a one-time start callback; that callback calls setDatas and then setZombiePosition,
 * and the latter reads the speedForward that setDatas wrote. Hit tests convert a world point into
 * sprite-local coordinates through getDistanceToFootAndLeftBottom before any FPath check, and then
 * route damage into cutHp. An EnemyUpdater obtained by behaviour type drives each frame, and its
 * state decides when the enemy, above all a boss, can take damage.
 */
using System;
using UnityEngine;

[RequireComponent(typeof (BoxCollider))]
public abstract class AbsEnemy : AbsGameObject
{
    /// <summary>
    /// Values stored in shootWhere that tell which outline a hit landed in; head hits deal double
    /// damage.
    /// </summary>
    public const int SHOOT_BODY = 0;

    public const int SHOOT_HEAD = 1;

    public const int SHOOT_OTHER = 2;

    public const float ANGLE = 180f;

    public int hurtTime = 30;

    [HideInInspector]
    public int attackInterval = 75;

    [HideInInspector]
    public int throwInterval = 25;

    [HideInInspector]
    public int jumpInterval = 37;

    [HideInInspector]
    public float speedLeftRight = 0.01f;

    /// <summary>
    /// Offset of the mark spot for the "a" action, relative to the enemy's transform; its x and y
    /// are scaled by lossyScale.x in ShowMarkEffect, while its z is used as a raw depth.
    /// </summary>
    public Vector3 aPosition;

    public Vector3 a1Position;

    [HideInInspector]
    public int behaviourType;

    [HideInInspector]
    public bool isBoss;

    private float _throwPositionX;

    private float _throwPositionY;

    /// <summary>
    /// -1 means "not yet counted"; attackMethodNum replaces it with a count of 0 to 2 on its first
    /// read.
    /// </summary>
    private int _attackMethodNum = -1;

    [HideInInspector]
    public bool isHurt;

    [HideInInspector]
    public int hurtCount;

    [HideInInspector]
    public int shakeCount;

    /// <summary>
    /// Forward speed saved on the first hit of a hurt spell; cutHp writes it only while isHurt is
    /// false, so later hits during the same spell keep the earlier value.
    /// </summary>
    [HideInInspector]
    public float speedOriginal;

    [HideInInspector]
    public float speedForward;

    [HideInInspector]
    public int enemyHurtCount;

    [HideInInspector]
    public float damage;

    [HideInInspector]
    public float coinReward;

    /// <summary>
    /// Static, so one vector is shared by every enemy; setZombiePosition overwrites it on each call
    /// and then copies it into speed (Vector3 is a struct, so each enemy keeps its own copy).
    /// </summary>
    public static Vector3 direction;

    private Vector3 tmpScale = new Vector3(1f, 1f, 1f);

    /// <summary>
    /// Scratch vectors reused by addBlood for the effect's position and scale so that no new
    /// vectors are built on each hit.
    /// </summary>
    [HideInInspector]
    public Vector3 tmp = new Vector3();

    [HideInInspector]
    public Vector3 tmp1 = new Vector3();

    [HideInInspector]
    public bool isHit;

    [HideInInspector]
    public bool showBloodEffect;

    [HideInInspector]
    public bool lastDamageFromUser;

    [HideInInspector]
    public int enemyIndex;

    /// <summary>
    /// Holds SHOOT_HEAD or SHOOT_BODY after a successful hit test; the damage code reads it right
    /// after the test.
    /// </summary>
    [HideInInspector]
    public int shootWhere;

    [HideInInspector]
    public double rotation;

    /// <summary>
    /// -1 means unknown; only a found "c" sequence stores 1, so when the sequence is absent the
    /// lookup runs again on every read.
    /// </summary>
    private int _canCall = -1;

    private float _dx;

    private float _dy;

    [HideInInspector]
    public BloodBar bar;

    [HideInInspector]
    public EnemySpeedWraper speedValue;

    public bool isFlip;

    public Rectangle headRect;

    public Rectangle bodyRect;

    public float dx
    {
        get
        {
            return _dx;
        }
        set
        {
            _dx = value;
        }
    }

    public float dy
    {
        get
        {
            return _dy;
        }
        set
        {
            _dy = value;
        }
    }

    /// <summary>
    /// Counts how many of the sequences "a" and "a1" the animation reports, giving 0, 1 or 2; the
    /// result is cached after the first read because it is never -1 again.
    /// </summary>
    public int attackMethodNum
    {
        get
        {
            if (_attackMethodNum == -1)
            {
                _attackMethodNum = 0;
                if (ani.ExitFrameSequence("a"))
                {
                    _attackMethodNum++;
                }
                if (ani.ExitFrameSequence("a1"))
                {
                    _attackMethodNum++;
                }
            }
            return _attackMethodNum;
        }
    }

    public bool CanCall
    {
        get
        {
            if (_canCall == -1)
            {
                if (ani.ExitFrameSequence("c"))
                {
                    _canCall = 1;
                }
                else
                {
                    _canCall = -1;
                }
            }
            return _canCall == 1;
        }
    }

    public abstract void setThrowPositionAndOriginalWidth();

    public abstract void setPreScales();

    public abstract void setInnerNormalScale();

    public abstract void attack();

    /// <summary>
    /// Order matters: the throw position, inner scale and pre-scales are set before the speed
    /// profile. Type 0, 1 or 2 picks fast, normal or slow. Any other value skips the speed profile,
    /// but SetHp and setDamage still run and leave the base table values unscaled.
    /// </summary>
    public void setDatas(int type)
    {
        setThrowPositionAndOriginalWidth();
        setInnerNormalScale();
        setPreScales();
        switch (type)
        {
            case 0:
                setFastData();
                break;
            case 1:
                setNormalData();
                break;
            case 2:
                setSlowData();
                break;
        }
        SetHp(type);
        setDamage(type);
        setHeight();
    }

    /// <summary>
    /// Takes an "attackblood" effect from the pool and plays it together with the screen-corner
    /// blood overlay.
    /// </summary>
    public void ShowCornerEffect()
    {
        GameObject item = Pool.INSTANCE.GetItem("attackblood");
        AttackBlood attackBlood = item.GetComponent<AttackBlood>();
        attackBlood.Show();
        SingletonMonoBehaviour<InGameRoot>.instance.cornerBlood.Show();
    }

    /// <summary>
    /// Mercenary head shot: it lands on a random point inside headRect and deals double damage. A
    /// boss takes it only in BOSS_ENTER_WAIT_DISAPPEAR, BOSS_CALL_ATTACK_START or state 7;
    /// otherwise the boss only flashes, and the returned position stays Vector3.zero.
    /// </summary>
    public Vector3 ShowMerHeadShot(float dmg)
    {
        Vector3 hitPosition = Vector3.zero;
        bool isVulnerable = false;
        if (isBoss)
        {
            if (enemyUpdater.state == EnemyState.BOSS_ENTER_WAIT_DISAPPEAR || enemyUpdater.state == EnemyState.BOSS_CALL_ATTACK_START || enemyUpdater.state == 7)
            {
                isVulnerable = true;
            }
        }
        else
        {
            isVulnerable = true;
        }
        if (isVulnerable)
        {
            // Picks a random offset within the rect's size and converts it to world units. For
            // example, a size of (40, 30) with lossyScale 0.01 gives an offset of up to (0.4, 0.3)
            // from the rect's transform position.
            Vector3 shotPosition = new Vector3(headRect.Size.x, headRect.Size.y);
            shotPosition.x = UnityEngine.Random.Range(0f, shotPosition.x);
            shotPosition.y = UnityEngine.Random.Range(0f, shotPosition.y);
            shotPosition.x *= headRect.transform.lossyScale.x;
            shotPosition.y *= headRect.transform.lossyScale.y;
            shotPosition += headRect.transform.position;
            addBlood(shotPosition.x, shotPosition.y);
            ShowHeadShot();
            hitPosition = shotPosition;
            DamageType damageType = DamageType.BulletShoot;
            // With the Jagota mercenary active, the shot is reported as grenade damage instead of
            // bullet damage, which changes the hurt-sound check in cutHp.
            if (Mercenary.INSTANCE != null && Mercenary.INSTANCE.type == MercenaryType.Jagota)
            {
                damageType = DamageType.GrenadeShoot;
            }
            cutHp(2f * dmg, true, damageType);
        }
        else
        {
            ani.setMultiImage(true, 3f, color, 0.5f);
            shakeCount = 0;
        }
        return hitPosition;
    }

    public void ShowLineEffect()
    {
        Vector3 vector = new Vector3(bodyRect.Size.x, bodyRect.Size.y);
        vector.x = UnityEngine.Random.Range(0f, vector.x);
        vector.y = UnityEngine.Random.Range(0f, vector.y);
        vector.x *= bodyRect.transform.lossyScale.x;
        vector.y *= bodyRect.transform.lossyScale.y;
        float num = vector.x * bodyRect.transform.lossyScale.x;      
        TrailRenderer trailRenderer;
    }

    /// <summary>
    /// Same as ShowMerHeadShot, but it samples bodyRect, deals single damage and shows no head-shot
    /// feedback.
    /// </summary>
    public Vector3 ShowMerBodyShot(float dmg)
    {
        Vector3 hitPosition = Vector3.zero;
        bool isVulnerable = false;
        if (isBoss)
        {
            if (enemyUpdater.state == EnemyState.BOSS_ENTER_WAIT_DISAPPEAR || enemyUpdater.state == EnemyState.BOSS_CALL_ATTACK_START || enemyUpdater.state == 7)
            {
                isVulnerable = true;
            }
        }
        else
        {
            isVulnerable = true;
        }
        if (isVulnerable)
        {
            Vector3 shotPosition = new Vector3(bodyRect.Size.x, bodyRect.Size.y);
            shotPosition.x = UnityEngine.Random.Range(0f, shotPosition.x);
            shotPosition.y = UnityEngine.Random.Range(0f, shotPosition.y);
            shotPosition.x *= bodyRect.transform.lossyScale.x;
            shotPosition.y *= bodyRect.transform.lossyScale.y;
            shotPosition += bodyRect.transform.position;
            addBlood(shotPosition.x, shotPosition.y);
            hitPosition = shotPosition;
            DamageType damageType = DamageType.BulletShoot;
            if (Mercenary.INSTANCE != null && Mercenary.INSTANCE.type == MercenaryType.Jagota)
            {
                damageType = DamageType.GrenadeShoot;
            }
            cutHp(dmg, true, damageType);
        }
        else
        {
            ani.setMultiImage(true, 3f, color, 0.5f);
            shakeCount = 0;
        }
        return hitPosition;
    }

    /// <summary>
    /// Shows the hit mark where the enemy's "a" or "a1" attack lands. Both candidate spots are
    /// computed first, and the enemy type then picks which one to use and whether a knife or bat
    /// mark appears.
    /// </summary>
    public void ShowMarkEffect(string actionName)
    {
        GameObject item = Pool.INSTANCE.GetItem("attackmarkblood");
        AttackMarkBlood markBlood = item.GetComponent<AttackMarkBlood>();
        Vector3 aMarkPosition = base.gameObject.transform.position + base.gameObject.transform.lossyScale.x * aPosition;
        aMarkPosition.z = aPosition.z;
        Vector3 a1MarkPosition = base.gameObject.transform.position + base.gameObject.transform.lossyScale.x * a1Position;
        a1MarkPosition.z = a1Position.z;
        // A flipped enemy mirrors the depth, so 0.2 becomes 0.8.
        if (isFlip)
        {
            aMarkPosition.z = 1f - aMarkPosition.z;
            a1MarkPosition.z = 1f - a1MarkPosition.z;
        }
        switch (enemyType)
        {
            case EnemyType.Acolyte:
                if (actionName == "a")
                {
                    markBlood.ShowKnifeBlood(aMarkPosition);
                }
                else
                {
                    markBlood.ShowKnifeBlood(a1MarkPosition);
                }
                break;
            case EnemyType.Husk1:
                markBlood.ShowKnifeBlood(aMarkPosition);
                break;
            case EnemyType.Hellion:
                if (actionName == "a")
                {
                    markBlood.ShowKnifeBlood(aMarkPosition);
                }
                else if (actionName == "a1")
                {
                    markBlood.ShowKnifeBlood(a1MarkPosition);
                }
                break;
            case EnemyType.Goliath:
                markBlood.ShowKnifeBlood(aMarkPosition);
                break;
            case EnemyType.Husk3:
                markBlood.ShowKnifeBlood(aMarkPosition);
                break;
            case EnemyType.Husk2:
                markBlood.ShowKnifeBlood(aMarkPosition);
                break;
            case EnemyType.Locust:
                markBlood.ShowBatBlood(aMarkPosition);
                break;
            case EnemyType.Wraith:
                markBlood.ShowKnifeBlood(aMarkPosition);
                break;
            // Burster and Meredith show no mark, so the pooled item taken above goes straight back
            // to the pool.
            case EnemyType.Burster:
                {
                    Pool.INSTANCE.Free(markBlood.gameObject);
                    break;
                }
            case EnemyType.Thumper:
                markBlood.ShowKnifeBlood(aMarkPosition);
                break;
            case EnemyType.HuskPrime:
                if (actionName == "a")
                {
                    markBlood.ShowKnifeBlood(aMarkPosition);
                }
                else if (actionName == "a1")
                {
                    markBlood.ShowKnifeBlood(a1MarkPosition);
                }
                break;
            case EnemyType.Meredith:
                {
                    Pool.INSTANCE.Free(markBlood.gameObject);
                    break;
                }
        }
    }

    /// <summary>
    /// Reads the base HP for this enemy type and scales it by speed type, then stores the result as
    /// origanlHp, which health-bar ratios and critical damage use later. With a base of 100: fast
    /// gives (int)(100*0.7) = 70, normal gives 100 and slow gives 200.
    /// </summary>
    public void SetHp(int speedType)
    {
        hp = RuntimeProfile.enemyBlood[(int)enemyType];
        switch (speedType)
        {
            case 0:
                hp = (int)(hp * 0.7);
                break;
            case 1:
                break;
            case 2:
                hp *= 2f;
                break;
        }
        origanlHp = hp;
    }

    /// <summary>
    /// Scales the base damage the same way but with other factors: a base of 10 gives 8 when fast,
    /// 10 when normal and 20 when slow.
    /// </summary>
    public void setDamage(int speedType)
    {
        damage = RuntimeProfile.enemyDamage[(int)enemyType];
        switch (speedType)
        {
            case 0:
                damage *= 0.8f;
                break;
            case 1:
                break;
            case 2:
                damage *= 2f;
                break;
        }
    }

    public void setCoinReward(int speedType, int behaviour)
    {
    }

    /// <summary>
    /// Places the enemy at the spawn x from GameData at z 15 and aims it at a second x position.
    /// The direction's z part is fixed at -14 before scaling. Scaling by speedForward / direction.z
    /// makes the final z equal to speedForward, and x becomes speedForward * (x2 - x1) / -14.
    /// Example: speedForward 2 with x2 - x1 = 3 gives speed (-0.43, 0, 2).
    /// </summary>
    public void setZombiePosition(int behaviour)
    {
        float xPosition = GameData.getXPosition(true);
        float xPosition2 = GameData.getXPosition(false);
        setWorldPosition(xPosition, 0f, 15f);
        float speedScale = 1f;
        direction.x = xPosition2 - xPosition;
        direction.z = -14f;
        direction.y = 0f;
        direction.Normalize();
        speedScale = speedForward / direction.z;
        direction.x *= speedScale;
        direction.y *= speedScale;
        direction.z *= speedScale;
        speed = direction;
    }

    public void setAction(int type, int op)
    {
    }

    /// <summary>
    /// Returns the world-space bounds of the sprite's Rectangle component.
    /// </summary>
    public Rect Bound()
    {
        return sprite.GetComponent<Rectangle>().LossyBounds;
    }

    /// <summary>
    /// Picks the death animation: 5 for most listed types, a 50/50 random choice between 6 and 5
    /// for Husk2, and 6 for any type that is not listed. The health bar is then dismissed.
    /// </summary>
    public void SetActionDie()
    {
        bool isDieBack = UnityEngine.Random.Range(0f, 1f) > 0.5f;
        switch (enemyType)
        {
            case EnemyType.Husk2:
                if (isDieBack)
                {
                    action.action = 6;
                }
                else
                {
                    action.action = 5;
                }
                break;
            case EnemyType.Burster:
                action.action = 5;
                break;
            case EnemyType.HuskPrime:
                action.action = 5;
                break;
            case EnemyType.Husk1:
            case EnemyType.Husk3:
            case EnemyType.Locust:
            case EnemyType.Hellion:
            case EnemyType.Wraith:
            case EnemyType.Goliath:
            case EnemyType.Thumper:
            case EnemyType.Acolyte:
            case EnemyType.Meredith:
                action.action = 5;
                break;
            default:
                action.action = 6;
                break;
        }
        setAction(action.action);
        bar.ForceDismiss();
    }

    /// <summary>
    /// Fast profile: sideways speed is twice the type's base and frames play at 0.8 duration. speed
    /// is reset to pure forward motion here and later replaced by setZombiePosition.
    /// </summary>
    public void setFastData()
    {
        attackInterval = 75;
        throwInterval = 150;
        jumpInterval = 37;
        speedLeftRight = 2f * speedValue.leftRightSpeed;
        speedForward = speedValue.fastSpeed;
        speed.z = speedForward;
        speed.x = 0f;
        speed.y = 0f;
        ani.changeFrameDuration(0.8f);
    }

    public void setNormalData()
    {
        attackInterval = 75;
        throwInterval = 150;
        jumpInterval = 37;
        speedLeftRight = speedValue.leftRightSpeed;
        speedForward = speedValue.normalSpeed;
        speed.z = speedForward;
        speed.x = 0f;
        speed.y = 0f;
        ani.changeFrameDuration(1f);
    }

    /// <summary>
    /// Slow profile: sideways speed is 0.7 of the base, and frames keep normal duration.
    /// </summary>
    public void setSlowData()
    {
        attackInterval = 75;
        throwInterval = 150;
        jumpInterval = 37;
        speedLeftRight = 0.7f * speedValue.leftRightSpeed;
        speedForward = speedValue.slowSpeed;
        speed.z = speedForward;
        speed.x = 0f;
        speed.y = 0f;
        ani.changeFrameDuration(1f);
    }

    public void setUpdater(EnemyUpdater updater)
    {
        enemyUpdater = updater;
    }

    /// <summary>
    /// Order matters: the updater must be linked to this enemy and behaviourType stored before
    /// ResetValue, and setBehaviourColor reads the stored behaviourType.
    /// </summary>
    public void setBehaviour(int behaviourType)
    {
        EnemyUpdater behaviour = GameInstance.INSTANCE.GetBehaviour(behaviourType);
        setUpdater(behaviour);
        enemyUpdater.setEnemy(this);
        this.behaviourType = behaviourType;
        enemyUpdater.ResetValue();
        setBehaviourColor();
    }

    /// <summary>
    /// Tints the enemy by behaviour group: purple for 3 and 6, green for 8 to 12, yellow for 13 to
    /// 17, and no change otherwise. Alpha is set to 0 so the fade-in from ChangeComeinAlpha still
    /// applies.
    /// </summary>
    public void setBehaviourColor()
    {
        switch (behaviourType)
        {
            case 3:
            case 6:
                SetColor(LevelManager.colorPurple.r, LevelManager.colorPurple.g, LevelManager.colorPurple.b, 0f);
                break;
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
                SetColor(LevelManager.colorGreen.r, LevelManager.colorGreen.g, LevelManager.colorGreen.b, 0f);
                break;
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
                SetColor(LevelManager.colorYellow.r, LevelManager.colorYellow.g, LevelManager.colorYellow.b, 0f);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Copies the resulting color into the animation so the sprite shows it.
    /// </summary>
    public override void SetColor(float r, float g, float b, float a)
    {
        base.SetColor(r, g, b, a);
        ani.color = color;
    }

    public override void RestoreColor()
    {
        base.RestoreColor();
        ani.color = color;
    }

    /// <summary>
    /// Called repeatedly during fade-in and raises alpha by 0.16 per call, clamped at 1. Starting
    /// from 0 it reaches full opacity on the 7th call (0.96 after 6 calls, then clamped to 1).
    /// </summary>
    public void ChangeComeinAlpha()
    {
        if (alpha < 1f && isAutoIncreaseAlpha)
        {
            alpha += 0.16f;
            if (alpha > 1f)
            {
                alpha = 1f;
            }
            color.a = alpha;
            SetColor(color.r, color.g, color.b, color.a);
        }
    }

    public float throwPositionX
    {
        get
        {
            return _throwPositionX;
        }
        set
        {
            _throwPositionX = value;
        }
    }

    public float throwPositionY
    {
        get
        {
            return _throwPositionY;
        }
        set
        {
            _throwPositionY = value;
        }
    }

    /// <summary>
    /// Shows the floating damage number at the health bar's position.
    /// </summary>
    private void ShowBloodText(float hpCut)
    {
        GameObject item = Pool.INSTANCE.GetItem("bloodtext");
        BloodText bloodText = item.GetComponent<BloodText>();
        bloodText.show(bar.transform.position, hpCut);
    }

    /// <summary>
    /// Applies damage and its feedback: a damage number (skipped for bingo hits), a red tint unless
    /// the enemy is still fading in, a flash, and the hurt flag. A boss takes damage only in
    /// BOSS_ENTER_WAIT_DISAPPEAR, state 7 or BOSS_CALL_ATTACK_START and otherwise just flashes.
    /// Other enemies ignore damage once their state is NORMAL_DYE.
    /// </summary>
    public override void cutHp(float damage, bool isPlayerCause, DamageType damageType)
    {
        if (isBoss)
        {
            if (enemyUpdater.state == EnemyState.BOSS_ENTER_WAIT_DISAPPEAR || enemyUpdater.state == 7 || enemyUpdater.state == EnemyState.BOSS_CALL_ATTACK_START)
            {
                enemyUpdater.CutHp(damage);
                hp -= damage;
                if (damageType != DamageType.BingoShoot)
                {
                    ShowBloodText(damage);
                }
                if (!isAutoIncreaseAlpha)
                {
                    ChangeColor(1f, 0.4f, 0.4f, 1f);
                    ani.color = color;
                }
                // Resetting hurtCount restarts the hurt timer on every hit.
                hurtCount = 0;
                ani.setMultiImage(true, 3f, color, 0.5f);
                if (!isHurt)
                {
                    speedOriginal = speed.z;
                }
                lastDamageFromUser = true;
                isHurt = true;
                if (!isBoss)
                {
                    bar.hit(hp / origanlHp);
                }
                // The hurt sound plays only if the enemy survives and the damage came from a
                // bullet or a bingo hit.
                if (hp > 0f && (damageType == DamageType.BulletShoot || damageType == DamageType.BingoShoot))
                {
                    GameAudioAssist.PlayZombieHurt(this);
                }
            }
            else
            {
                ani.setMultiImage(true, 3f, color, 0.5f);
                shakeCount = 0;
            }
        }
        else if (enemyUpdater.state != EnemyState.NORMAL_DYE)
        {
            enemyUpdater.CutHp(damage);
            hp -= damage;
            if (damageType != DamageType.BingoShoot)
            {
                ShowBloodText(damage);
            }
            if (!isAutoIncreaseAlpha)
            {
                ChangeColor(1f, 0.4f, 0.4f, 1f);
            }
            hurtCount = 0;
            // Regular enemies flash with 1.5 where bosses use 3, and the health bar shows the
            // remaining fraction, for example 30 of 100 gives 0.3.
            ani.setMultiImage(true, 1.5f, color, 0.5f);
            bar.hit(hp / origanlHp);
            if (!isHurt)
            {
                speedOriginal = speed.z;
            }
            // Unlike the boss path, this records who caused the damage, so explosions from other
            // sources can be told apart.
            lastDamageFromUser = isPlayerCause;
            isHurt = true;
            if (hp > 0f && (damageType == DamageType.BulletShoot || damageType == DamageType.BingoShoot))
            {
                GameAudioAssist.PlayZombieHurt(this);
            }
        }
    }

    /// <summary>
    /// Per-frame update is handed to the behaviour updater, and only once it is linked to an enemy.
    /// </summary>
    public override void UpdateWithTime()
    {
        if (enemyUpdater != null && enemyUpdater.enemy != null)
        {
            enemyUpdater.DoUpdate();
        }
    }

    /// <summary>
    /// Runs each time the enemy starts. It finds the head and body areas and loads its speed
    /// values. The bar == null block runs only on the first start, so the setup callback is added
    /// once even when the pooled object is reused.
    /// </summary>
    public override void BaseOnStart()
    {
        base.BaseOnStart();
        ani.isIgnoreTimeScale = false;
        headRect = Helper.GetGameObject(base.gameObject, "headArea").GetComponent<Rectangle>();
        bodyRect = Helper.GetGameObject(base.gameObject, "bodyArea").GetComponent<Rectangle>();
        category = 0;
        speedValue = EnemySpeed.INSTANCE.GetSpeed(enemyType);
        speedOriginal = speedForward;
        if (bar == null)
        {
            bar = transform.Find("bloodbar").GetComponent<BloodBar>();
            direction = new Vector3();
            node2.SetActive(false);
            sprite1 = (Sprite)node2.GetComponent(typeof(Sprite));
            pictureHeight = ani.currentFrame.sourceHeight;
            setHeight();
            // Deferred setup: the health bar is positioned first, then setDatas, then
            // setZombiePosition, which needs the speedForward that setDatas set.
            startEndAction += delegate
            {
                bar.SetPosition(this);
                setDatas(Constant.getSpeedType(behaviourType));
                setZombiePosition(behaviourType);
                calculate();
                setScaleAndPosition();
            };
        }
        // Reset on every start: plays the "w" sequence once, makes the enemy fully transparent
        // with fade-in enabled, and then attaches the behaviour, which may apply a tint.
        ani.Play("w", SpriteAnimation.PlayMode.STOP_AT_END);
        isInit = true;
        alpha = 0f;
        isAutoIncreaseAlpha = true;
        ani.isSecondImageOn = false;
        origanlHp = hp;
        SetColor(1f, 1f, 1f, 0f);
        isAutoIncreaseAlpha = true;
        node1.SetActive(true);
        node2.SetActive(false);
        setBehaviour(behaviourType);
        setStart();
    }

    /// <summary>
    /// Pausing also pauses the behaviour updater so its state machine stops advancing.
    /// </summary>
    public override void DoPause()
    {
        base.DoPause();
        if (enemyUpdater != null)
        {
            enemyUpdater.isPause = true;
        }
    }

    public override void DoResume()
    {
        base.DoResume();
        if (enemyUpdater != null)
        {
            enemyUpdater.isPause = false;
        }
    }

    /// <summary>
    /// Routes to the boss or non-boss hit test; both return whether the point fell inside the head
    /// or body outline.
    /// </summary>
    public override bool hit(float x, float y, int gunType, float damage)
    {
        if (isBoss)
        {
            return hitWhenBoss(x, y, gunType, damage);
        }
        return hitWhenNoBoss(x, y, gunType, damage);
    }

    /// <summary>
    /// Hit test without damage. A point inside the head or body outline of the current frame counts
    /// as a hit, and dying or transitioning enemies are never hit.
    /// </summary>
    public override bool IsHit(float x, float y)
    {
        if (enemyUpdater.state != EnemyState.NORMAL_DYE && enemyUpdater.state != EnemyState.TRANS_VISIABLE)
        {
            getDistanceToFootAndLeftBottom(x, y);
            string currentSequenceName = ani.currentSequenceName;
            int currentFrameIndex = ani.currentFrameIndex;
            AbsObjectBorder border = BorderManager.INSTANCE.getBorder(0, (int)enemyType);
            if (border == null)
            {
                Debug.LogError("border null ");
                return false;
            }
            Borders borders = border.getBorders(currentSequenceName);
            FPath body = borders.getBody(currentFrameIndex);
            FPath head = borders.getHead(currentFrameIndex);
            if (head.contain(disToLeft, disToBottom) || body.contain(disToLeft, disToBottom))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Converts a world point into sprite-local coordinates measured from the foot, undoing
    /// lossyScale and applying subPreScale when it isn't 1. It then re-bases the point to the
    /// outline's left-bottom origin.
    /// </summary>
    public override void getDistanceToFootAndLeftBottom(float x, float y)
    {
        if (subPreScale != 1f)
        {
            disToFootX = subPreScale * (x - base.transform.position.x) / base.transform.lossyScale.x;
            disToFootY = subPreScale * (y - base.transform.position.y) / base.transform.lossyScale.y;
        }
        else
        {
            disToFootX = (x - base.transform.position.x) / base.transform.lossyScale.x;
            disToFootY = (y - base.transform.position.y) / base.transform.lossyScale.y;
        }
        // A flipped sprite mirrors the x distance about the foot: with footPositionX 50 and
        // disToFootX 10, disToLeft is 60 normally and 40 when flipped.
        if (isFlip)
        {
            disToLeft = footPositionX - disToFootX;
        }
        else
        {
            disToLeft = footPositionX + disToFootX;
        }
        // Moves y from a foot origin to a bottom origin by adding the foot's height above the
        // bottom, originalHeight - footPositionY.
        disToBottom = disToFootY + (originalHeight - footPositionY);
    }

    /// <summary>
    /// Boss hit test. The head is checked before the body, so overlapping areas count as head
    /// shots, and auto mode always reports head. Only gun type 0 deals damage and spills blood, and
    /// only in the boss's vulnerable states; in any other state a hit only flashes. The hit
    /// position is still recorded for every hit.
    /// </summary>
    public bool hitWhenBoss(float x, float y, int gunType, float damage)
    {
        bool result = false;
        if (enemyUpdater.state != EnemyState.BOSS_DYE)
        {
            getDistanceToFootAndLeftBottom(x, y);
            string currentSequenceName = ani.currentSequenceName;
            int currentFrameIndex = ani.currentFrameIndex;
            AbsObjectBorder border = BorderManager.INSTANCE.getBorder(0, (int)enemyType);
            Borders borders = border.getBorders(currentSequenceName);
            FPath body = borders.getBody(currentFrameIndex);
            FPath head = borders.getHead(currentFrameIndex);
            if (head.contain(disToLeft, disToBottom))
            {
                shootWhere = SHOOT_HEAD;
                result = true;
            }
            else if (body.contain(disToLeft, disToBottom))
            {
                shootWhere = SHOOT_BODY;
                result = true;
            }
            if (result)
            {
                if (BaseLevel.isAuto)
                {
                    shootWhere = SHOOT_HEAD;
                }
                if (enemyUpdater.state == EnemyState.BOSS_ENTER_WAIT_DISAPPEAR || enemyUpdater.state == EnemyState.BOSS_CALL_ATTACK_START || enemyUpdater.state == 7)
                {
                    if (gunType == 0)
                    {
                        addBlood(x, y);
                        if (shootWhere == SHOOT_HEAD)
                        {
                            ShowHeadShot();
                            AudioManager.INSTANCE.Play("headshot");
                            cutHp(damage * 2f, false, GunData.GetDamageType());
                        }
                        else
                        {
                            cutHp(damage, false, GunData.GetDamageType());
                        }
                    }
                }
                else
                {
                    ani.setMultiImage(true, 3f, color, 0.5f);
                    shakeCount = 0;
                }
                getHitPosition(disToFootX, disToFootY);
            }
        }
        return result;
    }

    /// <summary>
    /// Adds to the boss or enemy head-shot counter, then shows the pooled head-shot label and
    /// sound.
    /// </summary>
    public void ShowHeadShot()
    {
        if (isBoss)
        {
            RuntimeProfile.missionBossHeadshot++;
        }
        else
        {
            RuntimeProfile.missionEnemyHeadshot++;
        }
        GameObject item = Pool.INSTANCE.GetItem("headshot");
        HeadShot headShot = item.GetComponent<HeadShot>();
        headShot.show(this, false);
        AudioManager.INSTANCE.Play("headshot");
    }

    /// <summary>
    /// Reuses the HeadShot component with its flag set to true, using the "bingo" pool item instead
    /// of "headshot".
    /// </summary>
    public void ShowBingo()
    {
        Debug.Log("show bingo");
        GameObject item = Pool.INSTANCE.GetItem("bingo");
        HeadShot headShot = item.GetComponent<HeadShot>();
        headShot.show(this, true);
        AudioManager.INSTANCE.Play("headshot");
    }

    /// <summary>
    /// Non-boss hit test. checkIsHitAndShowBlood sets isHit, shootWhere and showBloodEffect, so
    /// both flags are cleared first to drop results from an earlier test.
    /// </summary>
    public bool hitWhenNoBoss(float x, float y, int gunType, float damage)
    {
        if (enemyUpdater.state != EnemyState.NORMAL_DYE && enemyUpdater.state != EnemyState.TRANS_VISIABLE)
        {
            isHit = false;
            showBloodEffect = false;
            getDistanceToFootAndLeftBottom(x, y);
            string currentSequenceName = ani.currentSequenceName;
            int currentFrameIndex = ani.currentFrameIndex;
            AbsObjectBorder border = BorderManager.INSTANCE.getBorder(0, (int)enemyType);
            if (border == null)
            {
                Debug.LogError("border null ");
                return false;
            }
            Borders b = border.getBorders(currentSequenceName);
            checkIsHitAndShowBlood(b, currentFrameIndex, gunType);
            if (showBloodEffect)
            {
                if (BaseLevel.isAuto)
                {
                    shootWhere = SHOOT_HEAD;
                }
                addBlood(x, y);
            }
            if (isHit)
            {
                getHitPosition(disToFootX, disToFootY);
                if (shootWhere == SHOOT_HEAD)
                {
                    ShowHeadShot();
                }
                // Head damage is the truncated damage doubled, so 12.7 gives 24, and body damage
                // is 12. In a critical level every hit shows a bingo and deals 5 to 10 times the
                // starting HP, for example 500 to 1000 for 100 HP.
                float hpCut = 0f;
                if (!SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel.isCritic)
                {
                    if (shootWhere == SHOOT_HEAD)
                    {
                        hpCut = (int)damage * 2;
                    }
                    else if (shootWhere == SHOOT_BODY)
                    {
                        hpCut = (int)damage;
                    }
                }
                else
                {
                    ShowBingo();
                    RuntimeProfile.missionCrits++;
                    hpCut = origanlHp * UnityEngine.Random.Range(5f, 10f);
                }
                DamageType damageType = GunData.GetDamageType();
                if (SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel.isCritic)
                {
                    damageType = DamageType.BingoShoot;
                }
                cutHp(hpCut, true, damageType);
            }
            return isHit;
        }
        return false;
    }

    /// <summary>
    /// Virtual so subclasses can change how hits are classified. The head outline wins over the
    /// body, the head-shot sound plays on any head hit, and blood appears only for gun type 0.
    /// </summary>
    public virtual void checkIsHitAndShowBlood(Borders b, int frameIndex, int gunType)
    {
        FPath body = b.getBody(frameIndex);
        FPath head = b.getHead(frameIndex);
        if (head.contain(disToLeft, disToBottom))
        {
            shootWhere = SHOOT_HEAD;
            AudioManager.INSTANCE.Play("headshot");
            isHit = true;
            if (gunType == 0)
            {
                showBloodEffect = true;
            }
        }
        else if (body.contain(disToLeft, disToBottom))
        {
            shootWhere = SHOOT_BODY;
            isHit = true;
            if (gunType == 0)
            {
                showBloodEffect = true;
            }
        }
    }

    /// <summary>
    /// One hit in five, on average, spawns a blood splash attached to the enemy; the rest spawn a
    /// light flash placed in world space.
    /// </summary>
    private void addBlood(float x, float y)
    {
        if (UnityEngine.Random.Range(0f, 1f) < 0.2f)
        {
            GameObject item = Pool.INSTANCE.GetItem("blood");
            // The splash is detached first so that localPosition acts as a world position. Setting
            // transform.parent afterwards keeps that world position while the splash follows the
            // enemy.
            item.transform.parent = null;
            tmp.x = x;
            tmp.y = y;
            tmp.z = base.transform.localPosition.z - 0.01f;
            tmp1.x = scale * 1.5f;
            tmp1.y = scale * 1.5f;
            tmp1.z = 1f;
            item.transform.localPosition = tmp;
            item.transform.localScale = tmp1;
            item.transform.parent = base.transform;
            Blood blood = item.GetComponent<Blood>();
            blood.getInitInfoOnce();
            blood.gameObject.SetActive(true);
            blood.show();
        }
        else
        {
            GameObject lightItem = Pool.INSTANCE.GetItem("lighteffect");
            tmp.x = x;
            tmp.y = y;
            tmp.z = base.transform.localPosition.z - 20f;
            tmp1.x = scale * 1.5f;
            tmp1.y = scale * 1.5f;
            tmp1.z = 1f;
            lightItem.SetActive(true);
            lightItem.transform.position = tmp;
            lightItem.transform.localScale = tmp1;
            LightEffect lightEffect = lightItem.GetComponent<LightEffect>();
            lightEffect.InitFirst();
            lightEffect.Show();
        }
    }

    /// <summary>
    /// Converts foot-relative sprite distances into the world hit point by a fixed factor, with
    /// perMultiInnerScale applied when it isn't 1. The point is offset 1 unit in z from
    /// leftBottomPoint.
    /// </summary>
    private void getHitPosition(float disToFootX, float disToFootY)
    {
        if (perMultiInnerScale == 1f)
        {
            realHitPoint.x = leftBottomPoint.x + disToFootX * 0.002915452f;
            realHitPoint.y = leftBottomPoint.y + disToFootY * 0.002915452f;
        }
        else
        {
            realHitPoint.x = leftBottomPoint.x + disToFootX * perMultiInnerScale * 0.002915452f;
            realHitPoint.y = leftBottomPoint.y + disToFootY * perMultiInnerScale * 0.002915452f;
        }
        realHitPoint.z = leftBottomPoint.z - 1f;
    }

    /// <summary>
    /// Explosion damage is always reported as grenade damage, so it never plays the hurt sound.
    /// </summary>
    public override void handleExplosionHurt(float explosionDamage, bool isPlayerCause)
    {
        cutHp(explosionDamage, isPlayerCause, DamageType.GrenadeShoot);
    }

    /// <summary>
    /// World x of the head: the head-to-foot offset scaled by the inner scale and lossyScale, added
    /// to the transform's x.
    /// </summary>
    public override float getHeadX()
    {
        return base.transform.position.x + headToFootOriX * perMultiInnerScale * base.transform.lossyScale.x;
    }

    public override float getHeadY()
    {
        return base.transform.position.y + headToFootOriY * perMultiInnerScale * base.transform.lossyScale.y;
    }

    /// <summary>
    /// Aim point built from the left and bottom edges plus the head offset scaled by scale and
    /// preScale; it is written into the shared headPosition field before being returned.
    /// </summary>
    public override Vector2 getAimedPosition()
    {
        Vector3 localPosition = SingletonMonoBehaviour<Camera2D>.instance.transform.localPosition;
        headPosition.Set(left + headToFootOriX * scale * preScale, bottom + headToFootOriY * scale * preScale);
        return headPosition;
    }
}
