/*
 * Makes spawnCount weighted draws from the base spawn list when a frame timer reaches spawnTimeCD.
 * While the CTRL skill is off, the interval is rerolled every frame from GameManager's egg min/max
 * times.
 */
using UnityEngine;

public class SpawnManager_Itme : BaseObjectSpawnManager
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
            spawnTimeCD = Random.Range(MonoSingleton<GameManager>.GetInstance().minTime_SpawnEnhancedEgg, MonoSingleton<GameManager>.GetInstance().maxTime_SpawnEnhancedEgg);
        }

        if (_spawnTimeCD >= spawnTimeCD)
        {
            for (int i = 0; i < spawnCount; i++)
            {
                // During the CTRL skill the timer still fills and resets but no draw is made, so
                // items stop appearing for the skill's duration.
                if (!MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_CTRL)
                {
                    SpawnObjectBasedOnProbability();
                }
                _spawnTimeCD = 0f;
            }
        }
    }
}
