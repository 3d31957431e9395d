using UnityEngine;

/// <summary>
/// Base of the player's state assets; StateMachine_Player hands each one the player and itself.
/// </summary>
public class PlayerState : ScriptableObject, IState
{
    protected Controller_Player player;
    protected StateMachine_Player stateMachine;

    private float stateStartTime;//进入状态的时间

    //进入状态后经过的秒数
    protected float StateDuration => Time.time - stateStartTime;

    //本帧没有技能或受击的切换，起飞不会把它替换掉
    protected bool CanTakeOff => !player.playerSkills.isTriggerSkill_CTRL && !player.playerStats.beHit && player.playerStats.Hp > 0;

    public void Initialize(Controller_Player player, StateMachine_Player stateMachine)
    {
        this.player = player;
        this.stateMachine = stateMachine;
    }

    public virtual void Enter()
    {
        stateStartTime = Time.time;
    }

    public virtual void Exit() { }

    public virtual void LogicUpdate() { }

    public virtual void PhysicUpdate() { }
}
