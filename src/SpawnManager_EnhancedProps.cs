/*
 * Makes spawnCount weighted draws from the base spawn list each time a frame timer reaches
 * spawnTimeCD. Outside the CTRL skill the interval is rerolled every frame from GameManager's
 * enhanced-props min/max range. During the skill the last rolled value stays in force, so spawning
 * continues at that pace.
 */
using UnityEngine;

public class SpawnManager_EnhancedProps : BaseObjectSpawnManager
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

        if (!MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_CTRL)
        {
            spawnTimeCD = baseSpwanTimeCD;
            spawnTimeCD = Random.Range(MonoSingleton<GameManager>.GetInstance().minTime_SpawnEnhancedProps, MonoSingleton<GameManager>.GetInstance().maxTime_SpawnEnhancedProps);
        }

        if (_spawnTimeCD >= spawnTimeCD)
        {
            for (int i = 0; i < spawnCount; i++)
            {
                SpawnObjectBasedOnProbability();
                _spawnTimeCD = 0f;
            }
        }
    }
}
