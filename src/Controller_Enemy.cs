/*
 * Enemy using only the inherited scroll and off-screen deactivation.
 */
using UnityEngine;

public class Controller_Enemy : BaseConterller_ObjcetMovement
{
}
