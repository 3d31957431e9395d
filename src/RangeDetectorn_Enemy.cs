/*
 * Gives the falling enemy its reactions to bullets, the player and the sound wave, using the base
 * detector's tag dispatch. OnEnable resets speed, flags and the looping RUN animation so a
 * re-enabled instance starts fresh. OnDisable restores the animation and clears beHit. An egg or
 * basketball hit adds increasedCoinValue to the score once and switches the Spine animation to
 * DEAD. Touching the player costs one HP unless a skill or invincibility is active. The sound wave
 * swaps the visible model for the egg object, and after that this enemy can no longer hurt the
 * player.
 */
using Spine.Unity;
using UnityEngine;

public class RangeDetectorn_Enemy : BaseRangeDetectorn
{
    [SerializeField] private float fallSpeed;
    [SerializeField] private SkeletonAnimation xiaoheiziAni;

    [SerializeField] private AudioData sfx_PlayerHit;
    [SerializeField] private AudioData sfx_EnemyHit;

    [SerializeField] private int increasedCoinValue;            //增加金币的值

    private bool beHit;
    private bool isTouchPlayer;
    private bool isTouchMicrophoneSoundWave;

    [SerializeField] private GameObject egg;
    [SerializeField] private GameObject xiaoheizi;

    protected override void OnEnable()
    {
        base.OnEnable();
        // The base OnEnable runs first, so onGround is already cleared when the fall speed is
        // restored.
        object_FallSpeed = fallSpeed;
        isTouchPlayer = false;
        isTouchMicrophoneSoundWave = false;
        xiaoheiziAni.AnimationName = "RUN";
        xiaoheiziAni.loop = true;

        egg.gameObject.SetActive(false);
        xiaoheizi.SetActive(true);
    }

    private void OnDisable()
    {
        xiaoheiziAni.AnimationName = "RUN";
        xiaoheiziAni.timeScale = 1;
        xiaoheiziAni.loop = true;
        beHit = false;
    }

    protected override void Update()
    {
        base.Update();
        // DEAD is reassigned every frame while beHit holds. beHit is cleared only in OnDisable, so
        // a hit enemy stays dead until it is disabled.
        if (beHit)
        {
            xiaoheiziAni.AnimationName = "DEAD";
            xiaoheiziAni.loop = false;
        }
    }

    // 实现处理碰撞
    protected override void InitializeCollisionActions()
    {
        base.InitializeCollisionActions();
        // Dictionary.Add throws on a duplicate key, so each tag can be registered only once across
        // the base and derived overrides.
        collisionActions.Add("Bullet_Egg", HandleCollision_Bullet_Egg);
        collisionActions.Add("Bullet_Basketball", HandleCollision_Bullet_Basketball);
        collisionActions.Add("Player", HandleCollision_Player);
        collisionActions.Add("Bullet_MicrophoneSoundWave", HandleCollision_BulletMicrophoneSoundWave);
    }

    /// <summary>
    /// 与鸡蛋碰撞
    /// </summary>
    /// <param name="collider"></param>
    private void HandleCollision_Bullet_Egg(Collider2D collider)
    {
        if (!beHit)
        {
            MonoSingleton<GameManager>.GetInstance().score += increasedCoinValue;       //增加游戏内的金币
            PersistentSingleton<AudioManager>.Instance.PlaySFX(sfx_EnemyHit);
            beHit = true;
        }
    }

    /// <summary>
    /// 与篮球碰撞
    /// </summary>
    /// <param name="collider"></param>
    private void HandleCollision_Bullet_Basketball(Collider2D collider)
    {
        // A basketball hit counts only while the enemy's x is at most 10.
        if(!beHit && transform.position.x <= 10)
        {
            MonoSingleton<GameManager>.GetInstance().score += increasedCoinValue;       //增加游戏内的金币
            PersistentSingleton<AudioManager>.Instance.PlaySFX(sfx_EnemyHit);
            beHit = true;
        }
    }

    /// <summary>
    /// 碰撞到玩家
    /// </summary>
    /// <param name="collider"></param>
    private void HandleCollision_Player(Collider2D collider)
    {
        // isTouchPlayer is reset only in OnEnable, so one enemy can damage the player at most once
        // per activation.
        if (!isTouchPlayer && !isTouchMicrophoneSoundWave && 
            !MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_BasketBallSkill && 
            !MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_CTRL && 
            !MonoSingleton<GameManager>.GetInstance().controller_Player.playerStats.isInvincibleTime)
        {
            MonoSingleton<GameManager>.GetInstance().controller_Player.playerStats.Hp--;      //降低生命值
            PersistentSingleton<AudioManager>.Instance.PlaySFX(sfx_PlayerHit);

            MonoSingleton<GameManager>.GetInstance().controller_Player.playerStats.beHit = true;
            // Setting isInvincibleTime also blocks damage from every other enemy until it is
            // cleared again.
            MonoSingleton<GameManager>.GetInstance().controller_Player.playerStats.isInvincibleTime = true;
            isTouchPlayer = true;
        }
    }

    /// <summary>
    /// 与话筒音波碰撞
    /// </summary>
    /// <param name="collider"></param>
    private void HandleCollision_BulletMicrophoneSoundWave(Collider2D collider)
    {
        egg.gameObject.SetActive(true);
        xiaoheizi.gameObject.SetActive(false);
        isTouchMicrophoneSoundWave = true;
    }
}
