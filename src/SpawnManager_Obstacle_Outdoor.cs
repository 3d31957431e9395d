/*
 * Mirrors the indoor obstacle spawner with the same item timing range, but it makes its spawnCount
 * weighted draws only while GameManager reports the player is outdoors. The interval is a third of
 * the inspector value during the CTRL skill and is otherwise rerolled every frame.
 */
using UnityEngine;

public class SpawnManager_Obstacle_Outdoor : BaseObjectSpawnManager
{
    private float _spawnTimeCD;

    [SerializeField] private float spawnTimeCD;

    [SerializeField] private int spawnCount;                    //生成物品的数量

    private float baseSpwanTimeCD;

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
            spawnTimeCD = baseSpwanTimeCD / 3;
        }

        if (!MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_CTRL)
        {
            spawnTimeCD = baseSpwanTimeCD;
            spawnTimeCD = Random.Range(MonoSingleton<GameManager>.GetInstance().minTime_SpawnItem, MonoSingleton<GameManager>.GetInstance().maxTime_SpawnItem);
        }

        // Indoors the timer keeps growing, so returning outdoors spawns at once if the interval
        // has already passed.
        if (_spawnTimeCD >= spawnTimeCD && MonoSingleton<GameManager>.GetInstance().isOnOutdoor)
        {
            for (int i = 0; i < spawnCount; i++)
            {
                SpawnObjectBasedOnProbability();
                _spawnTimeCD = 0f;
            }
        }
    }
}
