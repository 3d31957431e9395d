/*
 * Missile obstacle that starts from rest on every enable and speeds up each frame, so it closes in
 * faster the longer it lives. The inherited movement applies the global and sprint multipliers on
 * top of this growing speed.
 */
using UnityEngine;

public class Controller_FontMissileObstacle : BaseConterller_ObjcetMovement
{
    [Header("速度的增加量")]
    [SerializeField]
    private float acceleration;//加速度

    protected override void OnEnable()
    {
        base.OnEnable();

        //初始速度归0
        moveSpeed = 0f;
    }

    protected override void Update()
    {
        base.Update();

        IncreasedSpeedValue();
    }

    //越来越快的增减
    private void IncreasedSpeedValue()
    {
        //初始状态
        if (!MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_BasketBallSkill)
        {
            // Both parts grow per second, so the speed-up is the same at any frame rate.
            moveSpeed += MonoSingleton<GameManager>.GetInstance().speed_GlobalSpeed * 0.6f * Time.deltaTime + acceleration * Time.deltaTime;
        }

        //触发了篮球技能
        if(MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_BasketBallSkill)
        {
            // In sprint only the acceleration term is scaled: with global speed 2, acceleration 1
            // and speed_Sprint 3 the gain is 1.2 + 3 = 4.2 per second instead of 2.2.
            moveSpeed += MonoSingleton<GameManager>.GetInstance().speed_GlobalSpeed * 0.6f * Time.deltaTime + acceleration * Time.deltaTime* MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.speed_Sprint;
        }
    }
}
