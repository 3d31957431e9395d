/*
 * Player state for being hit or dying. Enter always plays HIT. When Hp is 0 or less, it also sets
 * the animation speed, stops looping, sets the fall speed and plays the death sound.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Data/StateMachine/PlayerState/Hit", fileName = "PlayerState_Hit")]
public class PlayerState_Hit : PlayerState
{
    [SerializeField]
    private float fallspeed;
    [SerializeField]
    private float animationPlaybackSpeed;
    [SerializeField]
    private float time_StateDuration;
    [SerializeField]
    private float time_DelayDisplayOverPlanel;

    [SerializeField]
    private AudioData dieSFX;

    public override void Enter()
    {
        base.Enter();
        player.ani_kun.AnimationName = "HIT";
        if (player.playerStats.Hp <= 0)
        {
            player.ani_kun.timeScale = animationPlaybackSpeed;
            player.ani_kun.loop = false;
            player.raycastDetection_Player.onGround = false;
            player.raycastDetection_Player.object_FallSpeed = fallspeed;
            PersistentSingleton<AudioManager>.Instance.PlaySFX(dieSFX);
        }
    }
    public override void LogicUpdate()
    {
        base.LogicUpdate();
        // A player who survives returns to Fall after time_StateDuration seconds in this state.
        if (StateDuration >= time_StateDuration && player.playerStats.Hp > 0)
        {
            stateMachine.SwitchState(typeof(PlayerState_Fall));
        }
        // On death, the OverPanel is shown after time_DelayDisplayOverPlanel and Hp is reset to 5.
        // This branch therefore runs once, and with Hp above 0 the check above can later return
        // the player to Fall.
        if (player.playerStats.Hp <= 0 && StateDuration >= time_DelayDisplayOverPlanel)
        {
            SingletonBase<UIManager>.GetInstance().ShowPanel<OverPanel>("OverPanel",E_UI_Layer.Top, null);
            Settings.isBuy = false;
            player.playerStats.Hp = 5;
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
}
