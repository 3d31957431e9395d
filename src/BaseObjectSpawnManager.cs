/*
 * Picks one prefab from a weighted list by rolling a number in 0–100 and walking the running total
 * of spawnProbability values. It then releases that prefab from the object pool at a height chosen
 * by a SpawnPositionManager. Subclasses call SpawnObjectBasedOnProbability on their own timers,
 * and ModifySpawnProbability changes one entry's weight at runtime.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SpawnObject
{
    public GameObject objectPrefab;   // 生成的物体
    public float spawnProbability;    // 每个物体的概率
}

public class BaseObjectSpawnManager : MonoBehaviour
{
    [SerializeField] protected SpawnPositionManager spawnPositionManager;
    [SerializeField] private List<SpawnObject> spawnObjects = new List<SpawnObject>(); // 生成物体和概率的列表

    /// <summary>
    /// Example: with weights 30 and 50, a roll of 60 passes 30, stops at 80 and spawns the second
    /// prefab. A roll above the total, here 80–100, spawns nothing.
    /// </summary>
    public void SpawnObjectBasedOnProbability()
    {
        // 随机生成一个浮点数
        float randomValue = Random.Range(0f, 100f);

        // 累计概率
        float cumulativeProbability = 0f;

        // 遍历生成物体和对应的概率
        foreach (var spawnObject in spawnObjects)
        {
            // 累加当前物体的生成概率
            cumulativeProbability += spawnObject.spawnProbability;

            // 如果随机值在当前物体的生成概率范围内，生成该物体并退出循环
            if (randomValue <= cumulativeProbability)
            {

                // A position is requested only after a prefab is chosen, so a roll that selects
                // nothing doesn't update the last height in SpawnPositionManager.
                var spawnPoint = spawnPositionManager.GetRandomSpawnPosition();

                // 生成物体
                ObjectPoolManager.Release(spawnObject.objectPrefab, spawnPoint);
                break;
            }
        }
    }

    /// <summary>
    /// 修改生成概率
    /// </summary>
    /// <param name="index"></param>
    /// <param name="newProbability"></param>
    public void ModifySpawnProbability(int index, float newProbability)
    {
        // Out-of-range indices are ignored without a warning.
        if (index >= 0 && index < spawnObjects.Count)
        {
            spawnObjects[index].spawnProbability = newProbability;
        }
    }
}
