using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One pool per prefab; an object goes back to its pool by being switched off.
/// </summary>
public static class ObjectPoolManager
{
    private static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

    public static GameObject Release(GameObject prefab, Vector3 position)
    {
        if (!pools.TryGetValue(prefab, out var pool))
        {
            pool = new List<GameObject>();
            pools.Add(prefab, pool);
        }

        // Instances destroyed with their scene are dropped
        pool.RemoveAll(instance => instance == null);

        GameObject reused = pool.Find(instance => !instance.activeSelf);
        if (reused == null)
        {
            // A new instance is placed before its OnEnable runs
            GameObject created = Object.Instantiate(prefab, position, Quaternion.identity);
            created.SetActive(true);
            pool.Add(created);
            return created;
        }

        // Placed first, then switched on, so OnEnable reads the new position
        reused.transform.position = position;
        reused.SetActive(true);
        return reused;
    }
}
