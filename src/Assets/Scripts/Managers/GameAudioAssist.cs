/*
 * Static helpers that pick and play game sounds through AudioManager.INSTANCE and lower the
 * background music while guns fire. PlayGunShoot starts the lowering by setting Dismissing and a
 * hold count of 2. Each UpdateBGSound call then steps the rate down to 0.3, holds it, and raises
 * it back to 1. SetGameVolum applies the rate to every bgSource against its base volume and to the
 * AudioManager source. Enemy sounds are chosen by enemy type, and some are skipped at random or
 * split between two clips.
 */
using UnityEngine;

public class GameAudioAssist {

    public const float GIR_HELP_BASE_INTERVAL = 10;

    /// <summary>
    /// bgSource and volum run in parallel: volum[i] is the full volume of bgSource[i], so volum
    /// must be at least as long as bgSource.
    /// </summary>
    public static AudioSource[] bgSource;
    public static float[] volum;

    public static CShowDismissState bgSoundState;

    /// <summary>
    /// The volume multiplier, kept between 0.3 and 1 by the fade steps.
    /// </summary>
    private static float currentRate;

    /// <summary>
    /// Seconds left to hold the lowered level; it counts down only in the Dismiss state.
    /// </summary>
    private static float bgSoundCount;

    /// <summary>
    /// These are instance fields, unlike the static state, so each GameAudioAssist object keeps its
    /// own help-sound timing.
    /// </summary>
    float lastgirlHelpTime;
    float girlHelpInterval = GIR_HELP_BASE_INTERVAL;
    //时间单位s

    private static float lastBlockTime;

    /// <summary>
    /// Only the source volumes change here; bgSoundState and the AudioManager volume stay as they
    /// are.
    /// </summary>
    public static void StopBgSound() {

        if (bgSource != null) {
            int bgSounNum = bgSource.Length;
            for (int i = 0; i < bgSounNum; ++i) {
                bgSource[i].volume = 0f;
            }
        }
    }

    /// <summary>
    /// Restores base volumes, forces Show and rate 1, and reapplies them, which puts the
    /// AudioManager volume back at 0.7.
    /// </summary>
    public static void StartBgSound() {
        if (bgSource != null) {
            int bgSounNum = bgSource.Length;
            for (int i = 0; i < bgSounNum; ++i) {
                bgSource[i].volume = volum[i];
            }
        }
        bgSoundState = CShowDismissState.Show;

        currentRate = 1f;
        SetGameVolum(currentRate);
    }

    //背景音乐做动态衰减
    public static void UpdateBGSound() {
        if (bgSource == null) {
            return;
        }

        switch (bgSoundState) {
            case CShowDismissState.Dismiss:
                // The hold starts counting only at the floor. A shot during the hold sets
                // Dismissing again, which at rate 0.3 clamps straight back to Dismiss with a fresh
                // count of 2.
                bgSoundCount -= Time.deltaTime;
                if (bgSoundCount <= 0) {
                    bgSoundState = CShowDismissState.Showing;
                }
                break;
            case CShowDismissState.Show:
                break;
            case CShowDismissState.Dismissing:
                // Falls at 0.5 per second, so from 1 the 0.3 floor is reached after 1.4 s.
                currentRate -= Time.deltaTime * 0.5f;
                if (currentRate < 0.3f) {
                    currentRate = 0.3f;
                    bgSoundState = CShowDismissState.Dismiss;
                }

                SetGameVolum(currentRate);
                break;

            case CShowDismissState.Showing:
                // Rises at 1 per second, so 0.3 back to 1 takes about 0.7 s, then clamps at 1.
                currentRate += Time.deltaTime;
                if (currentRate >= 1) {
                    bgSoundState = CShowDismissState.Show;
                    currentRate = 1;
                }

                SetGameVolum(currentRate);
                break;
        }

    }

    private static void SetGameVolum(float rate) {

        int i;


        if (bgSource != null) {
            int bgCount = bgSource.Length;
            for (i = 0; i < bgCount; ++i) {
                bgSource[i].volume = volum[i] * rate;
            }
        }

        // The AudioManager source is scaled from 0.7, so rate 0.3 gives 0.21.
        AudioManager.INSTANCE.audioMgr.volume = 0.7f * rate;
    }

    public static void PlayReload() {
        // currentGunID is read as a GunType; only EvoQuake plays a reload clip.
        switch ((GunType)RuntimeProfile.currentGunID) {
            case GunType.EvoNova:
                break;
            case GunType.EvoQuake:
                AudioManager.INSTANCE.Play("gun_reload_quake");
                break;
        }

    }

    public static void PlayGameCommonSound() {
        AudioManager.INSTANCE.StopBG();
        AudioManager.INSTANCE.PlayBG("game_play_bg");
        AudioManager.INSTANCE.audioMgr.volume = 0.7f;
    }

    public static void PlayGunShoot() {
        // Every shot restarts the lowering, whatever the gun, including guns that play no clip.
        bgSoundState = CShowDismissState.Dismissing;
        bgSoundCount = 2;

        switch ((GunType)RuntimeProfile.currentGunID) {
            case GunType.EvoCyclone: {
                    AudioManager.INSTANCE.Play("gun_shoot_cyclone");
                    break;
                }
            case GunType.EvoNova: {
                    AudioManager.INSTANCE.Play("gun_shoot_nova");
                    break;
                }
            case GunType.EvoQuake: {
                    AudioManager.INSTANCE.Play("gun_shoot_quake");
                    // The second quake clip waits 0.8 × fire rate / 1000; a fire rate of 500 gives
                    // 0.4.
                    AudioManager.INSTANCE.PlayDelay("gun_shoot_quake1", 0.8f * GunData.gunFireRate() / 1000);
                    break;
                }
            case GunType.EvoStriker: {
                    AudioManager.INSTANCE.Play("gun_shoot_striker");
                    break;
                }
            case GunType.EvoTalon: {
                    AudioManager.INSTANCE.Play("gun_shoot_talon");
                    break;
                }
            case GunType.EvoTremor: {
                    AudioManager.INSTANCE.Play("gun_shoot_tremor");
                    break; 
                }
            case GunType.EvoTyphoon: {
                    AudioManager.INSTANCE.Play("gun_shoot_typhoon");
                    break;
                }
            case GunType.TalosElectra: {
                    AudioManager.INSTANCE.Play("gun_shoot_electra");
                    break;
                }
            case GunType.TalosInferno: {
                    break;
                }
            case GunType.TalosLightning: {
                    AudioManager.INSTANCE.Play("gun_shoot_lightning");
                    break;
                }
            case GunType.TalosSpark: {
                    AudioManager.INSTANCE.Play("gun_shoot_spark");
                    break;
                }
            case GunType.TalosSprite: {
                    // TalosSprite reuses the spark clip.
                    AudioManager.INSTANCE.Play("gun_shoot_spark");
                    break;
                }
            case GunType.TalosTesla: {
                    AudioManager.INSTANCE.Play("gun_shoot_tesla");
                    break;
                }
            case GunType.TalosThunder: {
                    AudioManager.INSTANCE.Play("gun_shoot_thunder");
                    break;
                }
        }
    }

    public static void PlayZombieThrow(EnemyType type)
    {
        switch (type)
        {
            case EnemyType.Acolyte: //小跑
                {
                    break;
                }
            case EnemyType.Burster:
                {
                    break;
                }
            case EnemyType.Goliath:
                {
                    break;
                }
            case EnemyType.Hellion:
                {
                    break;
                }
            case EnemyType.Husk1:
                {
                    AudioManager.INSTANCE.Play("husk1_throw");
                    break;
                }
            case EnemyType.Husk2:
                {
                    break;
                }
            case EnemyType.Husk3:
                {
                    break;
                }
            case EnemyType.HuskPrime:
                {
                    break;
                }
            case EnemyType.Locust:
                {
                    break;
                }
            case EnemyType.Meredith:
                {
                    break;
                }
            case EnemyType.Thumper:
                {
                    break;
                }
            case EnemyType.Wraith:
                {
                    break;
                }
        }
    }

    public static void PlayZombieAccur(AbsEnemy enemy)
    {
        //游荡

        switch (enemy.enemyType)
        {
            case EnemyType.Acolyte:
                {
                    PlayRandom("acolyte_show1", "acolyte_show2", enemy.GetVolum());
                    break;
                }
            case EnemyType.Burster:
                {
                    AudioManager.INSTANCE.Play("burster_show");
                    break;
                }
            case EnemyType.Goliath:
                {
                    AudioManager.INSTANCE.Play("goliath_show");
                    break;
                }
            case EnemyType.Hellion:
                {
                    AudioManager.INSTANCE.Play("hellion_show");
                    break;
                }
            case EnemyType.Husk1:
                {
                    AudioManager.INSTANCE.Play("husk1_show");
                    break;
                }
            case EnemyType.Husk2:
                {
                    AudioManager.INSTANCE.Play("husk2_show");
                    break;
                }
            case EnemyType.Husk3:
                {
                    AudioManager.INSTANCE.Play("husk3_show");
                    break;
                }
            case EnemyType.HuskPrime:
                {
                    AudioManager.INSTANCE.Play("huskprime_show");
                    break;
                }
            case EnemyType.Locust:
                {
                    AudioManager.INSTANCE.Play("locust_show");
                    break;
                }
            case EnemyType.Meredith:
                {
                    PlayRandom("meredith_show1", "meredith_show2", enemy.GetVolum());
                    break;
                }
            case EnemyType.Thumper:
                {
                    AudioManager.INSTANCE.Play("thumper_show");
                    break;
                }
            case EnemyType.Wraith:
                {
                    AudioManager.INSTANCE.Play("wraith_show");
                    break;
                }
        }
    }

    public static void PlayHeroHurt() {
        // The integer Random.Range excludes its upper bound, so index is 1 or 2, giving hurt1 or
        // hurt2.
        int index = Random.Range(1, 3);
        AudioManager.INSTANCE.Play("hurt" + index);
    }

    public static void PlayHeroHurt(bool isArmor) {
        // Only the armor case plays a hurt sound.
        if (isArmor) {
            PlayHeroHurt();
        } else {
        }

    }
    public static void PlayZombieHurt(AbsEnemy enemy) {

        // Returns early about 20% of the time.
        if (Random.Range(0, 1f) > 0.8f)
        {
            return;
        }

        string sound = "hit";

        if (!sound.Equals(string.Empty))
        {
            AudioManager.INSTANCE.Play(sound, new Vector3(0, 0, 0), enemy.GetVolum(), false);
        }
    }

    public static void PlayZombieDie(AbsEnemy enemy)
    {
        // Skipped about 20% of the time; otherwise the death clip is chosen by enemy type, and the
        // three husk types each split between two clips.
        if (Random.Range(0, 1f) < 0.2f)
        {
            return;
        }

        switch (enemy.enemyType)
        {
            case EnemyType.Acolyte: //小跑
                {
                    break;
                }
            case EnemyType.Burster:
                {
                    AudioManager.INSTANCE.Play("burster_dead", Vector3.zero, enemy.GetVolum(), false);
                    break;
                }
            case EnemyType.Goliath:
                {
                    AudioManager.INSTANCE.Play("goliath_dead", Vector3.zero, enemy.GetVolum(), false);
                    break;
                }
            case EnemyType.Hellion:
                {
                    AudioManager.INSTANCE.Play("hellion_dead", Vector3.zero, enemy.GetVolum(), false);
                    break;
                }
            case EnemyType.Husk1:
                {
                    PlayRandom("husk1_dead1", "husk1_dead2", enemy.GetVolum());
                    break;
                }
            case EnemyType.Husk2:
                {
                    PlayRandom("husk2_dead", "husk2_dead1", enemy.GetVolum());
                    break;
                }
            case EnemyType.Husk3:
                {
                    PlayRandom("husk3_dead", "husk3_dead1", enemy.GetVolum());
                    break;
                }
            case EnemyType.HuskPrime:
                {
                    AudioManager.INSTANCE.Play("huskprime_dead", Vector3.zero, enemy.GetVolum(), false);
                    break;
                }
            case EnemyType.Locust:
                {
                    AudioManager.INSTANCE.Play("locust_dead", Vector3.zero, enemy.GetVolum(), false);
                    break;
                }
            case EnemyType.Meredith:
                {
                    break;
                }
            case EnemyType.Thumper:
                {
                    AudioManager.INSTANCE.Play("thumper_dead", Vector3.zero, enemy.GetVolum(), false);
                    break;
                }
            case EnemyType.Wraith:
                {
                    AudioManager.INSTANCE.Play("wraith_dead", Vector3.zero, enemy.GetVolum(), false);
                    break;
                }
        }
    }

    public static void PlayZombieAttack(AbsEnemy enemy) {
        AudioManager.INSTANCE.Play("alien_knock_player");
    }

    public static void PlayChoice(string sound1, string sound2, bool isSound1, float volum) {
        if (isSound1) {
            AudioManager.INSTANCE.Play(sound1, Vector3.zero, volum, false);
        } else {
            AudioManager.INSTANCE.Play(sound2, Vector3.zero, volum, false);
        }
    }

    public static void PlayRandom(string sound1, string sound2, float volumn) {
        // Each clip is picked about half the time, at the given volume.
        if (Random.Range(0, 1f) < 0.5f) {
            AudioManager.INSTANCE.Play(sound1, Vector3.zero, volumn, false);
        } else {
            AudioManager.INSTANCE.Play(sound2, Vector3.zero, volumn, false);
        }
    }

    public void updateGirlHelp() {
        // Plays help once the interval has passed, then widens the interval by 20. Starting from
        // 0, plays come after 10 s, then 30 s later, then 50 s later.
        if (Time.time - lastgirlHelpTime > girlHelpInterval) {
            AudioManager.INSTANCE.Play("help");
            lastgirlHelpTime = Time.time;
            girlHelpInterval += 20;
        }
    }

    public static void PlayBlock() {
        // Plays the block sound at most once every 0.4 s; lastBlockTime is static, so all callers
        // share the limit.
        if (Time.time - lastBlockTime > 0.4f) {
            AudioManager.INSTANCE.Play("buy_bullet");
            lastBlockTime = Time.time;
        }

    }
}
