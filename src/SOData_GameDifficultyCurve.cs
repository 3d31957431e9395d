/*
 * Per-level difficulty asset: a game time, a global move speed, how many missiles to spawn each
 * time, and min/max interval pairs for each kind of spawned object. The Min and Max fields of each
 * kind bound the time between spawns of that kind, as its header states.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data_Lv_", menuName = "Data/GameDifficultyCurveData")]
public class SOData_GameDifficultyCurve : ScriptableObject
{
    [Header("游戏时间")]
    public float sodataTime_GameTime;

    //全局速度
    [Header("全局移动速度")]
    public float sodataSpeed_GlobalSpeed;

    [Header("生成弹幕的间隔时间")]
    public float sodataMinTime_SpawnMissile;
    public float sodataMaxTime_SpawnMissile;
    [Header("每次生成的弹幕")]
    public int sodataCount_SpawnMissile;

    [Header("每次生成厨具的时间间隔")]
    public float sodataMinTime_SpawnItem;
    public float sodataMaxTime_SpawnItem;

    [Header("每次生成黑子的时间间隔")]
    public float sodataMinTime_SpawnXiaoHeizi;
    public float sodataMaxTime_SpawnXiaoHeizi;

    [Header("每次生成(字母)的时间间隔")]
    public float sodataMinTime_SpawnAlphave;
    public float sodataMaxTime_SpawnAlphave;

    [Header("每次生成(加成道具)的时间间隔")]
    public float sodataMinTime_SpawnEnhancedProps;
    public float sodataMaxTime_SpawnEnhancedProps;

    [Header("每次生成(鸡蛋)的时间间隔")]
    public float sodataMinTime_SpawnEnhancedEgg;
    public float sodataMaxTime_SpawnEnhancedEgg;
}
