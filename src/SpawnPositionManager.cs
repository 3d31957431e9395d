using UnityEngine;

public class SpawnPositionManager : MonoBehaviour
{
    [SerializeField] private Transform spawnPoint_Top;
    [SerializeField] private Transform spawnPoint_Bottom;

    private float lastSpawnY = float.MinValue;  // 初始化为最小值，确保第一次生成不会与上次重复

    /// <summary>
    /// 在 spawnPoint_Top 和 spawnPoint_Bottom 之间选择一个随机的生成位置
    /// </summary>
    /// <returns>返回生成位置的 Vector3</returns>
    public Vector3 GetRandomSpawnPosition()
    {
        // Rerolls until the snapped Y differs from the previous call, so two spawns in a row never
        // share a height, where the points leave room for more than one even height.
        float spawnY;

        // 计算 Y 轴上的随机生成位置，并确保与上次生成的位置不同
        do
        {
            spawnY = Random.Range(spawnPoint_Bottom.position.y, spawnPoint_Top.position.y);
            // Snaps down to an even value, e.g. 5.3 becomes 4.
            spawnY = Mathf.Floor(spawnY / 2f) * 2f;
        }
        while (Mathf.Approximately(spawnY, lastSpawnY) && Mathf.Ceil(spawnPoint_Top.position.y / 2f) - Mathf.Floor(spawnPoint_Bottom.position.y / 2f) > 1);

        lastSpawnY = spawnY; // 记录这次生成的 Y 值

        // 使用 X 轴上的固定值 (spawnPoint_Top.position.x) 和随机生成的 Y 值
        return new Vector3(spawnPoint_Top.position.x, spawnY, 0);
    }
}
