/*
 * Score-driven state machine for one background panel: it scrolls in when the global score reaches
 * a threshold, parks at x = 0, scrolls out at the next threshold and is teleported back to x =
 * 45.5 to wait again. The three At* flags mark which leg of that cycle it is on, and each leg
 * raises the threshold by the original step. Move and Stay publish isSwichScene for the picture
 * scroller, and an Outdoor panel toggles GameManager.isOnOutdoor while it is parked.
 */
using UnityEngine;

public class Controller_Background : MonoBehaviour
{
    public BackgroundType backgroundType = new BackgroundType();//背景类型
    public BackgroundState backgroundState;//背景状态

    [SerializeField]
    private float movespeed;//背景移动速度
    private float initialValue_Speed;//背景速度的初始值

    //设置背景切换的分数
    [SerializeField]
    private int swichScene_ScorePoint;//背景切换的分数
    private int initialValue_Score;//背景切换的分数的初始值

    [SerializeField]
    private int currentScore;//当前分数
    public bool isSwichScene = false;//是否为切换状态


    [SerializeField]
    private bool AtStartingPoint;//处于开始点
    [SerializeField]
    private bool AtStopPoint;//处于停留点
    [SerializeField]
    private bool AtEndPoint;//处于终点


    private void Start()
    {
        //保存初始值，用于切换后赋值
        initialValue_Speed = movespeed;
        initialValue_Score = swichScene_ScorePoint;
    }


    private void Update()
    {
        //背景状态处理
        switch (backgroundState)
        {
            case BackgroundState.Move:
                Move();//背景移动
                break;
            case BackgroundState.Stay:
                Stay();//背景停留
                break;
        }

        //获取全局的实时分数
        currentScore = MonoSingleton<GameManager>.GetInstance().score;

        #region 第一关门->第一关户外
        //（条件1：到达指定分数）（条件2：位置到达初始位置）（条件3：位置是开始状态）
        //（动作1：背景移动）（动作2：背景状态切换到移动状态）（动作3：更改停留分数）
        if (currentScore >= swichScene_ScorePoint && AtStartingPoint)
        {
            backgroundState = BackgroundState.Move;
            AtStopPoint = true;
            swichScene_ScorePoint += initialValue_Score;

            //更改全局的状态
            if (backgroundType == BackgroundType.Outdoor)
            {
                MonoSingleton<GameManager>.GetInstance().isOnOutdoor = true;
            }
        }

        //背景停留状态
        if (transform.position.x <= 0 && AtStartingPoint)
        {
            backgroundState = BackgroundState.Stay;

            AtStartingPoint = false;
            AtStopPoint = true;
        }
        #endregion

        #region 第一关户外->第二关门
        //（条件1：到达指定分数）（条件2：位置到达初始位置）（条件：位置是停留状态）
        //（动作1：背景移动）（动作2：背景状态切换到移动状态）（动作3：更改停留分数）
        if (currentScore >= swichScene_ScorePoint && transform.position.x <= 0 && AtStopPoint)
        {
            backgroundState = BackgroundState.Move;

            AtStopPoint = false;
            AtEndPoint = true;

            swichScene_ScorePoint += initialValue_Score;

            //更改全局的状态
            if (backgroundType == BackgroundType.Outdoor)
            {
                MonoSingleton<GameManager>.GetInstance().isOnOutdoor = false;
            }
        }

        // Snapping back to 45.5 with AtStartingPoint set re-arms the first leg for the next
        // threshold.
        if (transform.position.x <= -45 && AtEndPoint)
        {
            AtStartingPoint = true;
            AtStopPoint = false;
            AtEndPoint = false;

            transform.position = new Vector3(45.5f, 0, 0);

            backgroundState = BackgroundState.Stay;
        }
        #endregion
    }

    #region Move & Stay

    //背景移动
    private void Move()
    {
        isSwichScene = true;
        movespeed = initialValue_Speed;

        //初始状态
        if (!MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_BasketBallSkill)
        {
            transform.Translate(-movespeed * MonoSingleton<GameManager>.GetInstance().speed_GlobalSpeed * Time.deltaTime, 0, 0);
        }

        //触发了篮球技能
        if (MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.isTriggerSkill_BasketBallSkill)
        {
            transform.Translate(-movespeed * MonoSingleton<GameManager>.GetInstance().controller_Player.playerSkills.speed_Sprint * MonoSingleton<GameManager>.GetInstance().speed_GlobalSpeed * Time.deltaTime, 0, 0);
        }
    }

    //背景停留
    private void Stay()
    {
        isSwichScene = false;
        movespeed = 0;
    }
    #endregion
}
