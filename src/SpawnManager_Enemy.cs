/*
 * Releases spawnCount enemy prefabs from the pool at one fixed spawn point each time a frame timer
 * passes the current interval, but only once GameManager's gameTime reaches 3 seconds. During the
 * CTRL skill the interval is time_SkillSpawnObject; otherwise it is rerolled each frame between
 * GameManager's enemy min and max times.
 */
using UnityEngine;

public class SpawnManager_Enemy : MonoBehaviour
{
    [SerializeField] private GameObject prefab_Xiaoheizi;       //生成小黑子的预制体

    private Vector3 spawnPosition;
    private float _spawnTimeCD;

    [SerializeField] private Transform spawnPoint;

    [SerializeField] private float spawnTimeCD;
    private float baseSpwanTimeCD;                              //保存基本生成小黑子的时间间隔

    [SerializeField] private int spawnCount;                    //生成物品的数量

    [SerializeField] private float time_SkillSpawnObject;


    private void Start()
    {
        baseSpwanTimeCD = spawnTimeCD;
    }

    private void Update()
    {
        _spawnTimeCD += Time.deltaTime;

        if (MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_CTRL)
        {
            spawnTimeCD = time_SkillSpawnObject;
        }

        if (!MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_CTRL)
        {
            spawnTimeCD = baseSpwanTimeCD;
            spawnTimeCD = Random.Range(MonoSingleton<GameManager>.GetInstance().minTime_SpawnXiaoHeizi, MonoSingleton<GameManager>.GetInstance().maxTime_SpawnXiaoHeizi);
        }

        // The timer keeps growing before the 3-second mark, so a batch appears on the first frame
        // gameTime reaches 3 if the interval has already passed.
        if (MonoSingleton<GameManager>.GetInstance().gameTime >= 3.0f && _spawnTimeCD >= spawnTimeCD)
        {
            for (int i = 0; i < spawnCount; i++)
            {
                ObjectPoolManager.Release(prefab_Xiaoheizi, spawnPoint.position);
                _spawnTimeCD = 0f;
            }
        }
    }
}
