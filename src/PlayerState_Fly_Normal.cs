/*
 * Player state for active flight. Enter marks the player as on ground with fall speed 0 for the
 * raycast detection and loops the FLY animation. Each LogicUpdate checks the CTRL skill, empty
 * stamina and hits, then calls Fly_Normal and ShootBullet and watches for released input to fall.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Data/StateMachine/PlayerState/Fly_Normal", fileName = "PlayerState_Fly_Normal")]
public class PlayerState_Fly_Normal : PlayerState
{
    public override void Enter()
    {
        base.Enter();
        player.raycastDetection_Player.onGround = true;
        player.raycastDetection_Player.object_FallSpeed = 0;
        player.ani_kun.AnimationName = "FLY";
        player.ani_kun.loop = true;
    }
    public override void LogicUpdate()
    {
        base.LogicUpdate();
        if (player.playerSkills.isTriggerSkill_CTRL)
        {
            stateMachine.SwitchState(typeof(PlayerState_SkillCTRL));
        }
        if (player.playerStats.StrengValue <= 0 && !player.playerSkills.isTriggerSkill_CTRL)
        {
            stateMachine.SwitchState(typeof(PlayerState_Fall));
        }
        if (player.playerStats.beHit && !player.playerSkills.isTriggerSkill_CTRL)
        {
            stateMachine.SwitchState(typeof(PlayerState_Hit));
        }

        // Movement and shooting still run in a frame where a check above has already switched
        // state.
        player.playerFlight.Fly_Normal(player.transform);
        player.playerShooting.ShootBullet(player.playerStats);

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
        // Flight lasts while the touch is held; ending the first touch drops the player back to
        // Fall.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            stateMachine.SwitchState(typeof(PlayerState_Fall));
        }
    }

    private void HandleDesktopInput()
    {
        // On desktop, flight ends when every key is released, not only Space.
        if (!Input.anyKey)
        {
            stateMachine.SwitchState(typeof(PlayerState_Fall));
        }
      
    }
}
