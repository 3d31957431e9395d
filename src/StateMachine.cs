/*
 * State machine on a MonoBehaviour: Update forwards to the current state's LogicUpdate, and
 * FixedUpdate forwards to PhysicUpdate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StateMachine : MonoBehaviour
{
    private IState currentState;
    protected Dictionary<Type, IState> stateTable;

    void Update()
    {
        currentState.LogicUpdate();
    }
    private void FixedUpdate()
    {
        currentState.PhysicUpdate();
    }
    protected void SwitchOn(IState newState)
    {
        currentState = newState;
        currentState.Enter();
       
    }
    public void SwitchState(IState newState)
    {
        // The old state exits before the new one is entered, so SwitchOn must have set
        // currentState before any switch.
        currentState.Exit();
        SwitchOn(newState);
    }
    public void SwitchState(Type newStateType)
    {
        // A type missing from stateTable throws KeyNotFoundException.
        SwitchState(stateTable[newStateType]);
    }

}
