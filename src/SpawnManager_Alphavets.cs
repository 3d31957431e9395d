/*
 * Adds frame time to a timer and, once it reaches spawnTimeCD, makes spawnCount weighted draws
 * from the base spawn list. While the CTRL skill is off, the interval is rerolled every frame from
 * GameManager's alphabet min/max range. While the skill is on, the last rolled value stays in
 * force.
 */
using UnityEngine;

public class SpawnManager_Alphavets : BaseObjectSpawnManager
{
    private float _spawnTimeCD;

    [SerializeField] private float spawnTimeCD;

    private float baseSpwanTimeCD;

    [SerializeField] private int spawnCount;                    //生成物品的数量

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
            spawnTimeCD = Random.Range(MonoSingleton<GameManager>.GetInstance().minTime_SpawnAlphave, MonoSingleton<GameManager>.GetInstance().maxTime_SpawnAlphave);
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
