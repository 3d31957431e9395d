/*
 * Spawns GameManager.count_SpawnMissile missiles per cycle, each at a random height between two
 * marker transforms and at the top marker's x. In normal play each missile gets a bubble cue 8
 * units to its left, and a coroutine releases the missile itself after time_DelaySpwanMissile
 * seconds. During the CTRL skill missiles appear at once with no cue, and the interval is a third
 * of the inspector value. Outside the skill the interval is rerolled each frame from GameManager's
 * missile min/max range.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnManager_Obstacle : MonoBehaviour
{
    [SerializeField] private GameObject prefab_FontMissile;                             //生成火箭的预制体
    [SerializeField] private GameObject prefab_BubbleCues;                              //泡泡提示

    private Vector3 spawnPosition;                                                      //火箭生成点
    private Vector3 spawnPosition_BubbleCues;                                           //提示符生成点
    private float _spawnTimeCD;

    [SerializeField] private Transform spawnPoint_Top;                                  //火箭生成的顶部单位
    [SerializeField] private Transform spawnPoint_Buttom;                               //火箭生成的尾部单位

    [SerializeField] private float spawnTimeCD;                                         //生成火箭之间的时间间隔
    [SerializeField] private int spawnCount;                                            //生成火箭的数量

    private float baseSpwanTimeCD;
    [SerializeField] private float time_DelaySpwanMissile;                              //延迟生成火箭的时间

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
            // Example: an inspector interval of 3 s gives a 1 s cycle while the skill is active.
            spawnTimeCD = baseSpwanTimeCD / 3;
        }

        if (!MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_CTRL)
        {
            spawnTimeCD = baseSpwanTimeCD;
            spawnTimeCD = Random.Range(MonoSingleton<GameManager>.GetInstance().minTime_SpawnMissile, MonoSingleton<GameManager>.GetInstance().maxTime_SpawnMissile);
        }

        if(_spawnTimeCD >= spawnTimeCD)
        {
            for (int i = 0; i < MonoSingleton<GameManager>.GetInstance().count_SpawnMissile; i++)
            {   
                // Each missile in a batch rolls its own height, so one cycle spreads missiles over
                // different heights.
                float spawnY = Random.Range(spawnPoint_Buttom.position.y, spawnPoint_Top.position.y);
                spawnPosition = new Vector3(spawnPoint_Top.position.x, spawnY, 0);


                if (!MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_CTRL)
                {
                    //生成氢气提示符
                    spawnPosition_BubbleCues = new Vector3(spawnPoint_Top.position.x - 8, spawnY, 0);
                    ObjectPoolManager.Release(prefab_BubbleCues, spawnPosition_BubbleCues);

                    //生成火箭
                    StartCoroutine(DelaySpwanMissile(time_DelaySpwanMissile, spawnPosition));
                }

                if (MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_CTRL) 
                {
                    ObjectPoolManager.Release(prefab_FontMissile, spawnPosition);
                }

                _spawnTimeCD = 0f;
            }
        }
    }

    /// <summary>
    /// 延迟生成火箭
    /// </summary>
    /// <param name="time"></param>
    /// <param name="spawnPositio"></param>
    /// <returns></returns>
    IEnumerator DelaySpwanMissile(float time,Vector3 spawnPositio)
    {
        // spawnPositio is a copy of the Vector3 passed in when the coroutine started, so later
        // writes to the spawnPosition field in Update don't move a pending missile.
        yield return new WaitForSeconds(time);
        ObjectPoolManager.Release(prefab_FontMissile, spawnPositio);
    }
}
