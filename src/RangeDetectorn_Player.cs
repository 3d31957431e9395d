/*
 * Player collision handling, built on the base class's tag table plus an override for tags checked
 * directly. Awake caches Controller_Player, and every Update rewrites the base fall speed with
 * player_FallSpeed. Pickups are deactivated and turned into stamina, score, Hp or skill flags on
 * playerSkills. A missile costs one Hp and starts invincibility unless the basketball skill, the
 * CTRL skill or invincibility is already active. The player states and the skill icon display read
 * the flags set here.
 */
using UnityEngine;
public class RangeDetectorn_Player : BaseRangeDetectorn
{
    private Controller_Player controller_Player;
    [SerializeField]
    private float player_FallSpeed;


    [SerializeField]
    private AudioData sfx_Misslie;
    [SerializeField]
    private AudioData sfx_GetHP;
    [SerializeField]
    private AudioData sfx_GetEgg;
    [SerializeField]
    private AudioData sfx_GetSmallEgg;
    [SerializeField]
    private AudioData sfx_c;
    [SerializeField]
    private AudioData sfx_t;
    [SerializeField]
    private AudioData sfx_r;
    [SerializeField]
    private AudioData sfx_l;

    /// <summary>
    /// These are per-coin gains; small coins give a fifth of each.
    /// </summary>
    [SerializeField]
    private int increasedCoinValue;
    [SerializeField]
    private float increasedStrengValue;

    protected override void Awake()
    {
        base.Awake();
        controller_Player = GetComponent<Controller_Player>();
      
    }
    protected override void Update()
    {
        base.Update();
        // Because this runs every frame, a change to object_FallSpeed elsewhere on this component
        // lasts at most until the next Update.
        object_FallSpeed = player_FallSpeed;
    }
    protected override void HandleCustomCollision(Collider2D collider)
    {
        // The base handler runs first, then each tag check. The checks are independent, but a
        // GameObject carries one tag, so at most one matches.
        base.HandleCustomCollision(collider);
        if (collider.CompareTag("EnhancedProps_C"))
        {
            // Each letter pickup only sets its GetEnhanced flag; PlayerSkillIcon_CTRL turns these
            // flags into visible icons.
            collider.gameObject.SetActive(false);
            PersistentSingleton<AudioManager>.Instance.PlayRandomSFX(sfx_c);
            controller_Player.playerSkills.GetEnhanced_C = true;
        }
        if (collider.CompareTag("EnhancedProps_T"))
        {
            collider.gameObject.SetActive(false);
            PersistentSingleton<AudioManager>.Instance.PlayRandomSFX(sfx_t);
            controller_Player.playerSkills.GetEnhanced_T = true;
        }
        if (collider.CompareTag("EnhancedProps_R"))
        {
            collider.gameObject.SetActive(false);
            PersistentSingleton<AudioManager>.Instance.PlayRandomSFX(sfx_r);
            controller_Player.playerSkills.GetEnhanced_R = true;
        }
        if (collider.CompareTag("EnhancedProps_L"))
        {
            collider.gameObject.SetActive(false);
            PersistentSingleton<AudioManager>.Instance.PlayRandomSFX(sfx_l);
            controller_Player.playerSkills.GetEnhanced_L = true;
        }

        if (collider.CompareTag("Missile"))
        {
            // The missile is deactivated even when the hit is blocked.
            collider.gameObject.SetActive(false);

            // Damage applies only if neither skill is active and no invincibility is running.
            // Setting isInvincibleTime here blocks further hits until it is reset.
            if (!controller_Player.playerSkills.isTriggerSkill_BasketBallSkill && !controller_Player.playerSkills.isTriggerSkill_CTRL && !controller_Player.playerStats.isInvincibleTime)
            {
                controller_Player.playerStats.Hp--;
                PersistentSingleton<AudioManager>.Instance.PlaySFX(sfx_Misslie);
                // beHit makes the Run, Fall and Fly_Normal states switch to Hit.
                controller_Player.playerStats.beHit = true;
                controller_Player.playerStats.isInvincibleTime = true;
            }
        
        }
    }
    protected override void InitializeCollisionActions()
    {
        base.InitializeCollisionActions();
        collisionActions.Add("Coin", HandleCollision_Coin);
        collisionActions.Add("SmallCoim", HandleCollision_SmallCoin);
        collisionActions.Add("EnhancedProps_ZFT", HandleCollision_ZFT);
        collisionActions.Add("EnhancedProps_Overalls", HandleCollision_Overalls);
        collisionActions.Add("EnhancedProps_Microphone", HandleCollision_Microphone);
        collisionActions.Add("EnhancedProps_Basketball", HandleCollision_BasketBall);
    }

    void HandleCollision_Coin(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        controller_Player.playerStats.StrengValue += increasedStrengValue;
        PersistentSingleton<AudioManager>.Instance.PlaySFX(sfx_GetEgg);
        MonoSingleton<GameManager>.GetInstance().score += increasedCoinValue;
    }
    void HandleCollision_SmallCoin(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        // A small coin gives a fifth of each gain. Stamina uses float division, but score uses int
        // division, so increasedCoinValue 12 adds 2 and 4 adds 0.
        controller_Player.playerStats.StrengValue += increasedStrengValue/5;
        PersistentSingleton<AudioManager>.Instance.PlaySFX(sfx_GetSmallEgg);
        MonoSingleton<GameManager>.GetInstance().score += increasedCoinValue/5;
    }
    void HandleCollision_ZFT(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        // These props only raise skill flags on playerSkills; the effects depend on the code that
        // reads those flags.
        controller_Player.playerSkills.isTriggerSkill_Attract = true;
    }
    void HandleCollision_Overalls(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        PersistentSingleton<AudioManager>.Instance.PlaySFX(sfx_GetHP);
        // Hp rises by one, with no upper cap applied here.
        controller_Player.playerStats.Hp++;
    }
    void HandleCollision_Microphone(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        controller_Player.playerSkills.isTriggerSkill_SpawnMicrophoneSoundWave = true;
    }
    void HandleCollision_BasketBall(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        controller_Player.playerSkills.isTriggerSkill_BasketBallSkill = true;
    }
    void HandleCollision_C(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        controller_Player.playerSkills.GetEnhanced_C = true;
    }
    void HandleCollision_T(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        controller_Player.playerSkills.GetEnhanced_T = true;
    }
    void HandleCollision_R(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        controller_Player.playerSkills.GetEnhanced_R = true;
    }
    void HandleCollision_L(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        controller_Player.playerSkills.GetEnhanced_L = true;
    }
    void HandleCollision_Missile(Collider2D collider)
    {
        collider.gameObject.SetActive(false);

        if (!controller_Player.playerSkills.isTriggerSkill_BasketBallSkill && !controller_Player.playerSkills.isTriggerSkill_CTRL && !controller_Player.playerStats.isInvincibleTime)
        {
            controller_Player.playerStats.Hp--;
            PersistentSingleton<AudioManager>.Instance.PlaySFX(sfx_Misslie);
            controller_Player.playerStats.beHit = true;
            controller_Player.playerStats.isInvincibleTime = true;
        }
            
    }

}
