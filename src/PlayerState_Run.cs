/*
 * Player state for running on the ground. Enter loops the RUN animation. Each LogicUpdate checks
 * the CTRL skill, hits and Hp, refills stamina, then reads input for take-off.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Data/StateMachine/PlayerState/Run", fileName = "PlayerState_Run")]
public class PlayerState_Run : PlayerState
{
    [SerializeField]
    private float increasedPhysicalValue;
    public override void Enter()
    {
        base.Enter();
        player.ani_kun.AnimationName = "RUN";
        player.ani_kun.loop = true;
    }
    public override void LogicUpdate()
    {
        base.LogicUpdate();
        if (player.playerSkills.isTriggerSkill_CTRL)
        {
            // The CTRL switch has no guard, while the Hit checks require the skill to be off, so
            // the skill wins when both apply.
            stateMachine.SwitchState(typeof(PlayerState_SkillCTRL));
        }
        if (player.playerStats.beHit && !player.playerSkills.isTriggerSkill_CTRL)
        {
            stateMachine.SwitchState(typeof(PlayerState_Hit));

        }
        // Stamina gains increasedPhysicalValue every 1/60 s, at any frame rate. No cap is applied
        // here.
        player.playerStats.StrengValue += increasedPhysicalValue * 60f * Time.deltaTime;
        // Hp at or below 0 goes to Hit, whose Enter runs the death branch.
        if (player.playerStats.Hp <= 0 && !player.playerSkills.isTriggerSkill_CTRL)
        {
            stateMachine.SwitchState(typeof(PlayerState_Hit));
        }

        if (Application.isMobilePlatform)
        {
            HandleMobileInput();
        }
        else
        {
            HandleDesktopInput();
        }
      }
    public override void PhysicUpdate()
    {
        base.PhysicUpdate();
        

    }
    public override void Exit()
    {
        base.Exit();
    }

    private void HandleMobileInput()
    {
        // Take-off needs stamina of at least 1, a stricter bar than the above-0 rule in Fall, plus
        // CanTakeOff and a touch that began this frame.
        if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Began) && player.playerStats.StrengValue >= 1 && CanTakeOff)
        {
            stateMachine.SwitchState(typeof(PlayerState_Fly_Normal));
        }
    }

    private void HandleDesktopInput()
    {
        // Space is read with GetKey, so holding it takes off as soon as the other conditions hold.
        if (Input.GetKey(KeyCode.Space) && player.playerStats.StrengValue >= 1 && CanTakeOff)
        {
            stateMachine.SwitchState(typeof(PlayerState_Fly_Normal));
        }
    }

}
