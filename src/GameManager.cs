using UnityEngine;

/// <summary>
/// Holds the run's shared values and applies the difficulty level reached by the game time.
/// </summary>
public class GameManager : MonoSingleton<GameManager>
{
    public Controller_Player controller_Player;//玩家

    [Header("难度曲线")]
    [SerializeField]
    private SOData_GameDifficultyCurve[] difficultyLevels;//按时间排序的难度等级

    public float gameTime;//游戏时间
    public int score = 0;//分数
    public bool isOnOutdoor = false;//是否在户外(开局在室内)

    public float speed_GlobalSpeed;//全局速度

    public float minTime_SpawnMissile;
    public float maxTime_SpawnMissile;
    public int count_SpawnMissile;

    public float minTime_SpawnItem;
    public float maxTime_SpawnItem;

    public float minTime_SpawnXiaoHeizi;
    public float maxTime_SpawnXiaoHeizi;

    public float minTime_SpawnAlphave;
    public float maxTime_SpawnAlphave;

    public float minTime_SpawnEnhancedProps;
    public float maxTime_SpawnEnhancedProps;

    public float minTime_SpawnEnhancedEgg;
    public float maxTime_SpawnEnhancedEgg;

    private void Update()
    {
        gameTime += Time.deltaTime;

        // The last level whose time has been reached is the one in force
        SOData_GameDifficultyCurve level = null;
        foreach (var difficultyLevel in difficultyLevels)
        {
            if (gameTime >= difficultyLevel.sodataTime_GameTime)
            {
                level = difficultyLevel;
            }
        }
        if (level != null)
        {
            ApplyDifficulty(level);
        }
    }

    //应用难度等级
    private void ApplyDifficulty(SOData_GameDifficultyCurve level)
    {
        speed_GlobalSpeed = level.sodataSpeed_GlobalSpeed;
        minTime_SpawnMissile = level.sodataMinTime_SpawnMissile;
        maxTime_SpawnMissile = level.sodataMaxTime_SpawnMissile;
        count_SpawnMissile = level.sodataCount_SpawnMissile;
        minTime_SpawnItem = level.sodataMinTime_SpawnItem;
        maxTime_SpawnItem = level.sodataMaxTime_SpawnItem;
        minTime_SpawnXiaoHeizi = level.sodataMinTime_SpawnXiaoHeizi;
        maxTime_SpawnXiaoHeizi = level.sodataMaxTime_SpawnXiaoHeizi;
        minTime_SpawnAlphave = level.sodataMinTime_SpawnAlphave;
        maxTime_SpawnAlphave = level.sodataMaxTime_SpawnAlphave;
        minTime_SpawnEnhancedProps = level.sodataMinTime_SpawnEnhancedProps;
        maxTime_SpawnEnhancedProps = level.sodataMaxTime_SpawnEnhancedProps;
        minTime_SpawnEnhancedEgg = level.sodataMinTime_SpawnEnhancedEgg;
        maxTime_SpawnEnhancedEgg = level.sodataMaxTime_SpawnEnhancedEgg;
    }
}
