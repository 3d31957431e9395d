/*
 * Collision handling for the big skill's range. Each coin, enhanced prop, missile or enemy it
 * touches is deactivated, and the GameManager score rises by skilltime_Socre.
 * InitializeCollisionActions registers seven tags in the base class's collisionActions table, each
 * mapped to a handler with the same two steps.
 */
using UnityEngine;

public class RangeDetectorn_BigSkill : BaseRangeDetectorn
{
    [SerializeField]
    private int skilltime_Socre;
    protected override void InitializeCollisionActions()
    {
        base.InitializeCollisionActions();
     

        // Every registered handler is identical, so each object type scores the same. For example,
        // with skilltime_Socre 10, three coins and one missile add 40.
        collisionActions.Add("Coin", HandleCoinCollision);
        collisionActions.Add("EnhancedProps_ZFT", HandleCollision_ZFT);
        collisionActions.Add("EnhancedProps_Overalls", HandleCollision_Overalls);
        collisionActions.Add("EnhancedProps_Microphone", HandleCollision_Microphone);
        collisionActions.Add("EnhancedProps_Basketball", HandleCollision_BasketBall);
        collisionActions.Add("Missile", HandleMissileCollision);
        collisionActions.Add("Enemy", HandleEnemyCollision);
    }
    void HandleCoinCollision(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        // The score is read and written through GameManager's singleton each time, so every
        // detector adds to the same total.
        MonoSingleton<GameManager>.GetInstance().score += skilltime_Socre;
    }
    void HandleCollision_ZFT(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        MonoSingleton<GameManager>.GetInstance().score += skilltime_Socre;
    }
    void HandleCollision_Overalls(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        MonoSingleton<GameManager>.GetInstance().score += skilltime_Socre;
    }
    void HandleCollision_Microphone(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        MonoSingleton<GameManager>.GetInstance().score += skilltime_Socre;
    }
    void HandleCollision_BasketBall(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        MonoSingleton<GameManager>.GetInstance().score += skilltime_Socre;
    }
    void HandleCollision_C(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        MonoSingleton<GameManager>.GetInstance().score += skilltime_Socre;
    }
    void HandleCollision_T(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        MonoSingleton<GameManager>.GetInstance().score += skilltime_Socre;
    }
    void HandleCollision_R(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        MonoSingleton<GameManager>.GetInstance().score += skilltime_Socre;
    }
    void HandleCollision_L(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        MonoSingleton<GameManager>.GetInstance().score += skilltime_Socre;
    }
    /// <summary>
    /// Missiles and enemies score the same as pickups, so clearing a threat during the skill also
    /// pays skilltime_Socre.
    /// </summary>
    void HandleMissileCollision(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        MonoSingleton<GameManager>.GetInstance().score += skilltime_Socre;
    }
    void HandleEnemyCollision(Collider2D collider)
    {
        collider.gameObject.SetActive(false);
        MonoSingleton<GameManager>.GetInstance().score += skilltime_Socre;
    }

}
