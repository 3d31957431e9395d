/// <summary>
/// State contract with enter and exit hooks, plus separate logic and physics update calls.
/// </summary>
public interface IState
{
    void Enter();
    void Exit();
    void LogicUpdate();
    void PhysicUpdate();
}
