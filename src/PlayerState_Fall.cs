/*
 * Player state for falling. Enter clears onGround, hands the configured fallspeed to the raycast
 * detection and loops the FLY animation. LogicUpdate checks landing, hits, the CTRL skill and Hp
 * in turn, then reads input to take off again.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Data/StateMachine/PlayerState/Fall", fileName = "PlayerState_Fall")]
public class PlayerState_Fall : PlayerState
{
    [SerializeField]
    private float fallspeed;

    public override void Enter()
    {
        base.Enter();
        player.raycastDetection_Player.onGround = false;
        player.raycastDetection_Player.object_FallSpeed = fallspeed;
        player.ani_kun.AnimationName = "FLY";
        player.ani_kun.loop = true;
    }
    public override void LogicUpdate()
    {
        base.LogicUpdate();
        if (player.raycastDetection_Player.onGround && !player.playerSkills.isTriggerSkill_CTRL)
        {
            stateMachine.SwitchState(typeof(PlayerState_Run));
        }
        if (player.playerStats.beHit && !player.playerSkills.isTriggerSkill_CTRL)
        {
            stateMachine.SwitchState(typeof(PlayerState_Hit));
        }
        // Each matching check calls SwitchState in turn, so when several match in one frame the
        // last call decides the state. Every other check requires the CTRL skill to be off, so
        // this one takes priority when it is on.
        if (player.playerSkills.isTriggerSkill_CTRL)
        {
            stateMachine.SwitchState(typeof(PlayerState_SkillCTRL));
        }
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
        // Take-off needs a touch that began this frame, stamina above 0 and the base class's
        // CanTakeOff. Run requires at least 1.
        if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Began) && player.playerStats.StrengValue > 0 && CanTakeOff)
        {
            stateMachine.SwitchState(typeof(PlayerState_Fly_Normal));
        }
    }

    private void HandleDesktopInput()
    {
        if (Input.GetKey(KeyCode.Space) && player.playerStats.StrengValue > 0 && CanTakeOff)
        {
            stateMachine.SwitchState(typeof(PlayerState_Fly_Normal));
        }
    }

}
