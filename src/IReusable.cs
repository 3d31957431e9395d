/*
 * Contract for objects that run a hook when spawned and another when unspawned, neither taking
 * arguments.
 */
using UnityEngine;
public interface IReusable
{
    void OnSpawn();
    void OnUnSpawn();
}
