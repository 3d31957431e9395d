/*
 * Builds the player's state table in Awake, with one entry per state asset keyed by its concrete
 * type, then starts in Fall at Start.
 */
using UnityEngine;

public class StateMachine_Player : StateMachine
{
    [SerializeField]
    private PlayerState[] states;

    private Controller_Player player;

    void Awake()
    {
        player = GetComponent<Controller_Player>();

        stateTable = new(states.Length);
        foreach (var state in states)
        {
            state.Initialize(player, this);
            // Two assets of the same type would make Add throw.
            stateTable.Add(state.GetType(), state);
        }
    }
    void Start()
    {
        SwitchOn(stateTable[typeof(PlayerState_Fall)]);
    }
}
